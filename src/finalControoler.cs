/*
 * Handles the main menu and end-screen buttons. In the MainMenu scene only, Update fills the
 * loading slider while playLoading is set and loads Selection once it reaches 10. It also opens
 * the exit dialog on Escape. The flags playLoading, isExit and isPolicy act as a modal lock: while
 * any is set, Rate, policy_btn, Play and the Escape handler do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;


public class finalControoler : MonoBehaviour
{
	public GameObject canvas;
	public GameObject kids;
	public GameObject loadingScreen;
	public GameObject exitDialogPanel;
	public int temp;
	public ParticleSystem celebrationParticles;
	public Slider loadingSilder;
	public bool playLoading,isExit,isPolicy;
	public GameObject policy;

	void Start ()
	{
		
		Camera.main.aspect = 2f / 3f;
		if (Application.loadedLevelName != "MainMenu")
		{
		} else {
			// Outside MainMenu the exit dialog is left as placed in the scene.
			exitDialogPanel.SetActive (false);
		}
	}

	void Update(){
		if (Application.loadedLevelName == "MainMenu"){
			if (playLoading) {
				// Each frame adds 0.05, so a slider starting at 0 reaches 10 after 200 frames.
				loadingSilder.value = loadingSilder.value + 0.05f;
				if (loadingSilder.value >= 10) {
					TsAdsManager.showfb ();
					Application.LoadLevel ("Selection");
				}
			}

			if (Input.GetKeyUp (KeyCode.Escape) && !playLoading && !isExit && !isPolicy) {
				ShowExitBox();
				// Setting isExit stops further Escape presses from reopening the dialog until
				// NoQuit clears the flag.
				isExit = true;
			}
		}
	}

	public void mainMenu(){
		AudioScript.instance.playMusic (0);
		Application.LoadLevel ("MainMenu");
	}

	public void Restart(){
		AudioScript.instance.playMusic (0);
		Application.LoadLevel ("Selection");
	}

	public void Rate()
	{
		if (!playLoading && !isExit && !isPolicy) {
			AudioScript.instance.playMusic (0);
			TsAdsManager.RateUs ();
		}
	}

	public void ShowExitBox()
	{
		AudioScript.instance.playMusic(0);
		exitDialogPanel.SetActive(true);
	}
	public void YesQuit()
	{
		AudioScript.instance.playMusic(0);
		Application.Quit();
	}
	public void NoQuit()
	{
		AudioScript.instance.playMusic(0);
		exitDialogPanel.SetActive(false);
		// Clearing the flag allows Escape and the other buttons to work again.
		isExit = false;
	}
	public void policy_Ok()
	{
		policy.SetActive(false);
		// Releases the modal lock set by policy_btn.
		isPolicy = false;
	}
	public void policy_btn()
	{
		if (!playLoading && !isExit && !isPolicy) {
			policy.SetActive (true);
			isPolicy = true;
		}
	}

	public void Play(){
		if (!playLoading && !isExit && !isPolicy) {
			AudioScript.instance.playMusic (0);
			// Loading starts only from an idle menu, and once started it cannot be stopped from
			// here.
			playLoading = true;
			loadingScreen.SetActive (true);
		}
	}

	public void playAfterLoading(){
		Application.LoadLevel ("Disassembling");
	}

}
