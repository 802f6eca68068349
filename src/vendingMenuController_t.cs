/*
 * Sets up the vending menu. The first level button is always enabled, and the second and third
 * only when the prefs lvl9 and lvl10 hold the string "true". Escape returns to Selection, and
 * SelectOptioin opens a scene by index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class vendingMenuController_t : MonoBehaviour
{
    public string  lvl8;
    public string lvl9;
    public string lvl10;
    public GameObject[] vendingButtons;

    void Start()
    {
        Camera.main.aspect = 2f / 3f;
        lvl8  = PlayerPrefs.GetString("lvl8");
        lvl9  = PlayerPrefs.GetString("lvl9");
        lvl10 = PlayerPrefs.GetString("lvl10");

        vendingButtons[0].GetComponent<Button>().interactable = true;
        if(lvl9=="true") vendingButtons[1].GetComponent<Button>().interactable = true;
        if (lvl10 == "true") vendingButtons[2].GetComponent<Button>().interactable = true;
    }
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel("Selection");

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
    public void SelectOptioin(int val)
    {
        // val is a build-settings scene index rather than a level number, so each button must pass
        // the index of its scene.
        SceneManager.LoadScene(val);
    }
}
