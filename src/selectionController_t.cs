/*
 * Runs the selection screen. It unlocks the DinnerWare button when the unlock pref is 1, and Play
 * starts a loading bar that loads AtmLogin for choice 0 or VendingMenu for any other value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class selectionController_t : MonoBehaviour
{

    public GameObject lockButton;
    public GameObject DinnerWare;
    public GameObject loadingScreen;
    public bool playLoading;
    public Slider loadingSilder;
    public int val;

    void Start()
    {
        // Sets the camera's width-to-height ratio to 2:3, a portrait shape, whatever the screen
        // size.
        Camera.main.aspect = 2f / 3f;

        if (PlayerPrefs.GetInt("unlock") == 1)
        {
            lockButton.SetActive(false);
            DinnerWare.GetComponent<Button>().interactable = true;
        }
    }
    void Update()
    {
        if (playLoading)
        {
            // The slider grows 0.05 each frame and triggers the scene load at 10, so starting from
            // 0 this takes about 200 frames.
            loadingSilder.value = loadingSilder.value + 0.05f;
            if (loadingSilder.value >= 10)
            {
                playAfterLoading();
            }
        }
        else if (Input.GetKeyUp(KeyCode.Escape))
        {

        }
        
    }
    public void Homescene()
    {

        Application.LoadLevel("MainMenu");
    }

    public void Rateus()
    {
        TsAdsManager.RateUs();
    }

    public void Play(int i)
    {
        AudioScript.instance.playMusic(0);
        val = i;
        playLoading = true;
        loadingScreen.SetActive(true);
    }

    public void playAfterLoading()
    {
        if(val==0)
        Application.LoadLevel("AtmLogin");
        else
          Application.LoadLevel("VendingMenu");
            }
}
