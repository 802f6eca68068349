/*
 * Runs the ATM PIN keypad. Taps build a four-digit entry shown as asterisks, clear deletes the
 * last digit, Enter checks the entry against PlayerPrefs key pinNumber, and Cancel hides the pad
 * and slides the card back out. pinCollision_t opens the pad through the static obj.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class login_t : MonoBehaviour {
	public Text pinTxt;
	public Text pinSterics;
	public GameObject padButton;
	public GameObject hint;
	public GameObject hintChanged;
	public GameObject nextButton;
	public GameObject error;
	public static login_t obj;
	public int numberOfClicks;
	public GameObject[] ArrayOfPadButtons;

	public Text pinCodeTxtHint;
	// Use this for initialization
	void Start () {
		Camera.main.aspect = 0.6666667f;
		obj = this;
		pinTxt.text = string.Empty;
		// An empty stored PIN is replaced by the default 1111 and the default hint is shown. Any
		// other PIN is appended to the changed-PIN hint text.
		if (PlayerPrefs.GetString ("pinNumber") == string.Empty || PlayerPrefs.GetString ("pinNumber") == "1111") {
			PlayerPrefs.SetString ("pinNumber", "1111");
			hint.SetActive (true);
		} else {
			hintChanged.SetActive (true);
			pinCodeTxtHint.text = pinCodeTxtHint.text + PlayerPrefs.GetString ("pinNumber");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.LoadLevel ("Selection");
		} 
	}

	public void EnterPin(int val){
        AudioScript.instance.playMusic(-111);
		numberOfClicks++;
		// Digits past the fourth are ignored; for example, "123" plus 4 gives "1234", after which
		// every pad button stays disabled until clear or Cancel.
		if (pinTxt.text.Length < 4) {
			pinSterics.text = pinSterics.text + "*";
			pinTxt.text = pinTxt.text + val;
		}
		if (pinTxt.text.Length == 4) {
			for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
               ArrayOfPadButtons [i].GetComponent<Button>().interactable=false;
			}
		}

	}
	public void clear(){
        AudioScript.instance.playMusic(-111);
		string val = pinTxt.text;
		string newVal = string.Empty;
		numberOfClicks--;
		if (numberOfClicks < 0) {
			numberOfClicks = 0;
		}
		for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
				ArrayOfPadButtons [i].GetComponent<Button>().interactable=true;
			}
		pinSterics.text = string.Empty;
		// Copies all but the last character. On an empty entry the bound is -1, so the loop is
		// skipped and the entry stays empty.
		for (int i = 0; i < val.Length - 1; i++){
			pinSterics.text=pinSterics.text+"*";
			newVal = newVal + val [i];
		}
		pinTxt.text = newVal;
	}
	public void Cancel(){
        AudioScript.instance.playMusic(-111);
		pinTxt.text=string.Empty;
		pinSterics.text=string.Empty;
        numberOfClicks=0;
		padButton.SetActive(false);
		for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
				ArrayOfPadButtons [i].GetComponent<Button>().interactable=true;
			}
		error.SetActive (false);
		GameObject.Find ("atm_card").transform.DOScale (new Vector3 (1f,1f,1f), 1.5f);
		GameObject.Find ("atm_card").transform.DOMove (new Vector3 (1.88f,-3.27f,0), 1.5f).OnComplete (delegate	() {
			// Restores the drag script and collider that pinCollision_t destroyed, so the card can
			// be dragged into the slot again.
			GameObject.Find("atm_card").AddComponent<atm_pin_drag_t>();
            GameObject.Find("atm_card").AddComponent<BoxCollider2D>();

		});
	}
	public void Enter(){
		if (pinTxt.text == PlayerPrefs.GetString ("pinNumber")) {
            GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
            AudioScript.instance.playMusic(8);
            Application.LoadLevel ("AtmOptions");
		} else {
			error.SetActive(true);
		}
	}
	public void nextScene(){
        AudioScript.instance.playMusic(0);
		Application.LoadLevel ("Selection");
	}
}
