/*
 * Runs a timed reveal on scene start: an info panel shows for five seconds, then the slip, and two
 * seconds later the next button and a particle burst. nextScene picks the unlock key and target
 * scene from the current scene name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class miniControllerr_t : MonoBehaviour {

	public GameObject nextButton;
	public GameObject slip;
	public GameObject info;
	public Text balanceTxt;
	// Use this for initialization
	void Start () {

		Camera.main.aspect = 2f/3f;
		info.SetActive(true);
		StartCoroutine(waitForSlip());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator waitForSlip()
	{
		AudioScript.instance .playMusic(4);
		yield return new WaitForSeconds(5f);	
		slip.SetActive(true);
		info.SetActive(false);
		AudioScript.instance .playMusic(9);
		yield return new WaitForSeconds(2f);
		nextButton.SetActive(true);

		if(Application.loadedLevelName == "BalanceInquiry")
		{
			// Random.Range with ints excludes the upper bound, so the shown balance is 5000 to
			// 6999.
			balanceTxt.text = balanceTxt.text + "Your Balance is :" + Random.Range(5000,7000);
		}

			GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
		AudioScript.instance .playMusic(8);

	}

	public void nextScene()
	{
		if(Application.loadedLevelName == "BalanceInquiry")
		{
			PlayerPrefs.SetString("lvl7", "true");
			PlayerPrefs.SetInt("unlock",1);
			Application.LoadLevel("Selection");
		}
		else
		{
			PlayerPrefs.SetString("lvl5", "true");
			Application.LoadLevel("AtmOptions");
		}
	}


}
