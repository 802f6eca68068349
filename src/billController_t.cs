/*
 * Runs a two-stage keypad entry for paying a chosen bill. MenueButton picks the bill and stores
 * its index in StaticVariables.billNumber. EnterPin and clear edit the first field (up to four
 * digits) or the second (up to three), depending on StaticVariables.passwordNumber. Enter compares
 * the typed text with fixed strings for the current bill: a first-field match moves passwordNumber
 * to 1, and a second-field match starts wiatForTansection, which shows the slip, resets both
 * fields and reopens the options. Cancel returns everything to the first field.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class billController_t : MonoBehaviour {
	public Text pinTxt;
	public Text pinSterics;
	public Text pinTxt2;
	public Text pinSterics2;
	public GameObject padButton;
	public GameObject slip;
	public GameObject hint;
	public GameObject hidden1;
	public GameObject hidden2;
	public GameObject nextButton;
	public GameObject enterButton;
	public GameObject optionButttons;
	public GameObject amountField;
	public GameObject amountTxt;
	public GameObject accountField;
	public GameObject accountTxt;
	public GameObject invalidAmount;
	public GameObject invalidAccountNumber;

	/// <summary>
	/// Set in Start so other scripts can reach this instance.
	/// </summary>
	public static billController_t obj;
	/// <summary>
	/// Counts keypad presses. It rises on every EnterPin call, even when the field is full, falls
	/// by one on clear with a floor of zero, and is zeroed on every stage change or reset.
	/// </summary>
	public int numberOfClicks;
	public GameObject[] ArrayOfPadButtons;
	/// <summary>
	/// Indexed by billNumber, so entry i must be the panel for bill i.
	/// </summary>
	public GameObject[] arrayOfBill;

	void Start(){
		// The stage is static and would otherwise carry over from an earlier scene, so it is reset
		// here to make entry start in the first field.
		StaticVariables.passwordNumber = 0;
		// Forces a 2:3 view regardless of screen shape.
		Camera.main.aspect = 2f / 3f;
		obj = this;
		pinTxt.text = string.Empty;
		pinTxt2.text = string.Empty;
	}

	void Update(){
		print (numberOfClicks);
	}

	public void MenueButton(int buttonNumber){
		// buttonNumber must be a valid index into arrayOfBill. Enter only handles bills 0 to 3, so
		// any other value makes Enter do nothing.
		StaticVariables.billNumber = buttonNumber;
		arrayOfBill [buttonNumber].SetActive (true);
		AudioScript.instance.playMusic (0);
		nextButton.SetActive(false);
		slip.SetActive (false);
		amountTxt.SetActive (true);
		amountField.SetActive (true);
		accountTxt.SetActive (true);
		accountField.SetActive (true);
		optionButttons.SetActive (false);
		downArrow (-0.09f, 0.95f);
		// RePin stays unclickable until the first field is accepted in Enter.
		GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("newPin").GetComponent<BoxCollider2D> ().enabled = true;
	}

	public void EnterPin (int val){
		AudioScript.instance.playMusic (-111);
		if (StaticVariables.passwordNumber == 0) {
			numberOfClicks++;
			// A digit is appended only while the field is short, so a fifth press leaves the text
			// unchanged but still counts a click.
			if (pinTxt.text.Length < 4) {
				pinTxt.text = pinTxt.text + val;
				pinSterics.text = pinTxt.text;
				enterButton.GetComponent<Button>().interactable = false;
			}

			// Reaching full length locks every pad button and unlocks Enter. For example, typing 3
			// after "124" gives "1243" and locks the pad.
			if (pinTxt.text.Length == 4) {
				for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
					ArrayOfPadButtons [i].GetComponent<Button> ().interactable = false;
				}
				enterButton.GetComponent<Button>().interactable = true;
			}
		} else {
			numberOfClicks++;
			// Same rule as the first field, but with three digits.
			if (pinTxt2.text.Length < 3) {
				pinTxt2.text = pinTxt2.text + val;
				pinSterics2.text = pinTxt2.text;
				enterButton.GetComponent<Button>().interactable = false;
			}

			if (pinTxt2.text.Length == 3) {
				for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
					ArrayOfPadButtons [i].GetComponent<Button> ().interactable = false;
				}
				enterButton.GetComponent<Button>().interactable = true;
			}
		}
	}

	public void clear(){
		AudioScript.instance.playMusic (-111);
		invalidAmount.SetActive (false);
		invalidAccountNumber.SetActive (false);
		if (StaticVariables.passwordNumber == 0) {
			string temp = pinTxt.text;
			string newVal = string.Empty;
			numberOfClicks--;
			if (numberOfClicks < 0) {
				numberOfClicks = 0;
			}
			// Removing a digit always leaves room for another, so the pad is unlocked again.
			for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
				ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
			}
			pinSterics.text = string.Empty;
			// Copies every character but the last. On an empty field Length - 1 is -1, so the loop
			// does not run and the field stays empty.
			for (int i = 0; i < temp.Length - 1; i++) {
				newVal += temp [i];
				pinSterics.text += temp [i];
			}
			pinTxt.text = newVal;
			// Enter is disabled because the field is now shorter than full length.
			enterButton.GetComponent<Button>().interactable = false;
		} else {
			string temp = pinTxt2.text;
			string newVal = string.Empty;
			numberOfClicks--;
			if (numberOfClicks < 0) {
				numberOfClicks = 0;
			}
			for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
				ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
			}
			pinSterics2.text = string.Empty;
			for (int i = 0; i < temp.Length - 1; i++) {
				newVal += temp [i];
				pinSterics2.text += temp [i];
			}
			pinTxt2.text = newVal;
			enterButton.GetComponent<Button>().interactable = false;
		}
	}

	public void Cancel(){
		AudioScript.instance.playMusic (-111);
		invalidAmount.SetActive (false);
		invalidAccountNumber.SetActive (false);
		// Clearing txt2 together with passwordNumber below makes any later second-stage check
		// impossible until the first field is accepted again.
		StaticVariables.txt2 = false;
		pinTxt.text = string.Empty;
		numberOfClicks = 0;
		padButton.SetActive (false);
		pinSterics.text = string.Empty;
		pinSterics.gameObject.SetActive (true);
		enterButton.GetComponent<Button>().interactable = false;
		pinTxt2.text = string.Empty;
		numberOfClicks = 0;
		pinSterics2.text = string.Empty;
		for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
			ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
		}
		// Moves the arrow back to its first-field position.
		downArrow (-0.09f, 0.95f);
		hidden1.SetActive (false);
		StaticVariables.passwordNumber = 0;
		GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("newPin").GetComponent<BoxCollider2D> ().enabled = true;
	}

	public void Enter(){
		print (pinTxt2.text);
		AudioScript.instance.playMusic (-111);
		// Stage 0 checks the first field; otherwise the second field is checked.
		if (StaticVariables.passwordNumber == 0) {
			//passowrd 1 
			if (StaticVariables.billNumber == 0) {
				// Each bill has its own fixed first-field string. A mismatch only shows
				// invalidAccountNumber and keeps the digits, so the user must clear or cancel.
				if (pinTxt.text == "1243") {
					padButton.SetActive (false);
					// From here on, EnterPin and clear work on the second field.
					StaticVariables.passwordNumber = 1;
					numberOfClicks = 0;
					pinSterics.gameObject.SetActive (false);
					hidden1.SetActive (true);
					GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = true;
					downArrow (-0.09f , -0.07f);
					for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
						ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
					}
					enterButton.GetComponent<Button>().interactable = false;
					// The second-stage branch requires this flag. Without it, Enter in stage 1
					// would do nothing.
					StaticVariables.txt2 = true;
				} else {
					invalidAccountNumber.SetActive (true);
				}
			} else if (StaticVariables.billNumber == 1) {
				if (pinTxt.text == "2000") {
					padButton.SetActive (false);
					StaticVariables.passwordNumber = 1;
					numberOfClicks = 0;
					pinSterics.gameObject.SetActive (false);
					hidden1.SetActive (true);
					GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = true;
					downArrow (-0.09f , -0.07f);
					for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
						ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
					}
					enterButton.GetComponent<Button>().interactable = false;
					StaticVariables.txt2 = true;
				} else {
					invalidAccountNumber.SetActive (true);
				}
			} else if (StaticVariables.billNumber == 2) {
				if (pinTxt.text == "2500") {
					padButton.SetActive (false);
					StaticVariables.passwordNumber = 1;
					numberOfClicks = 0;
					pinSterics.gameObject.SetActive (false);
					hidden1.SetActive (true);
					GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = true;
					downArrow (-0.09f , -0.07f);
					for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
						ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
					}
					enterButton.GetComponent<Button>().interactable = false;
					StaticVariables.txt2 = true;
				} else {
					invalidAccountNumber.SetActive (true);
				}
			} else if (StaticVariables.billNumber == 3) {
				if (pinTxt.text == "3000") {
					padButton.SetActive (false);
					StaticVariables.passwordNumber = 1;
					numberOfClicks = 0;
					pinSterics.gameObject.SetActive (false);
					hidden1.SetActive (true);
					GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = true;
					downArrow (-0.09f , -0.07f);
					for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
						ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
					}
					enterButton.GetComponent<Button>().interactable = false;
					StaticVariables.txt2 = true;
				} else {
					invalidAccountNumber.SetActive (true);
				}
			}
		} else { //passowrd 2 confirmation
			// With passwordNumber at 1 but txt2 false, Enter has no effect.
			if (StaticVariables.txt2) { //confirmation 
				if (StaticVariables.billNumber == 0){
					// A mismatch shows invalidAmount and leaves the second field as typed.
					if (pinTxt2.text == "100") {
						print (pinTxt.text);
						print (pinTxt2.text);
						print ("yes");
						numberOfClicks = 0;
						hidden2.SetActive (false);
						hidden1.SetActive (false);
						padButton.SetActive (false);
						hint.SetActive (true);
						amountTxt.SetActive (false);
						amountField.SetActive (false);
						accountTxt.SetActive (false);
						accountField.SetActive (false);
						optionButttons.SetActive (false);
						// The form elements are hidden before the coroutine so none can be used
						// during the 4s sequence.
						StartCoroutine (wiatForTansection ());

					} else {
						invalidAmount.SetActive (true);
					}
				} else if (StaticVariables.billNumber == 1) {
					if (pinTxt2.text == "150") {
						print (pinTxt.text);
						print (pinTxt2.text);
						print ("yes");
						numberOfClicks = 0;
						hidden2.SetActive (false);
						hidden1.SetActive (false);
						padButton.SetActive (false);
						hint.SetActive (true);
						amountTxt.SetActive (false);
						amountField.SetActive (false);
						accountTxt.SetActive (false);
						accountField.SetActive (false);
						optionButttons.SetActive (false);
						StartCoroutine (wiatForTansection ());

					} else {
						invalidAmount.SetActive (true);
					}
				} else if (StaticVariables.billNumber == 2) {
					if (pinTxt2.text == "200") {
						print (pinTxt.text);
						print (pinTxt2.text);
						print ("yes");
						numberOfClicks = 0;
						hidden2.SetActive (false);
						hidden1.SetActive (false);
						padButton.SetActive (false);
						hint.SetActive (true);
						amountTxt.SetActive (false);
						amountField.SetActive (false);
						accountTxt.SetActive (false);
						accountField.SetActive (false);
						optionButttons.SetActive (false);
						StartCoroutine (wiatForTansection ());

					} else {
						invalidAmount.SetActive (true);
					}
				} else if (StaticVariables.billNumber == 3) {
					if (pinTxt2.text == "300") {
						print (pinTxt.text);
						print (pinTxt2.text);
						print ("yes");
						numberOfClicks = 0;
						hidden2.SetActive (false);
						hidden1.SetActive (false);
						padButton.SetActive (false);
						hint.SetActive (true);
						amountTxt.SetActive (false);
						amountField.SetActive (false);
						accountTxt.SetActive (false);
						accountField.SetActive (false);
						optionButttons.SetActive (false);
						StartCoroutine (wiatForTansection ());

					} else {
						invalidAmount.SetActive (true);
					}
				}
			}

		
		}
	}

	/// <summary>
	/// Waits 2s before showing the slip and 2s more before resetting, so the resets below land 4s
	/// after a successful Enter.
	/// </summary>
	IEnumerator wiatForTansection(){
		AudioScript.instance.playMusic (4);
		yield return new WaitForSeconds (2f);
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		hint.SetActive (false);
		slip.SetActive (true);
		AudioScript.instance.playMusic (9);
		yield return new WaitForSeconds (2f);
		pinTxt.text = string.Empty;
		numberOfClicks = 0;
		padButton.SetActive (false);
		pinSterics.text = string.Empty;
		pinSterics.gameObject.SetActive (true);
		enterButton.GetComponent<Button>().interactable = false;
		pinTxt2.text = string.Empty;
		numberOfClicks = 0;
		pinSterics2.text = string.Empty;
		for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
			ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
		}
		hidden1.SetActive (false);
		StaticVariables.passwordNumber = 0;
		GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = false;
		// Unlike Cancel, this also disables newPin, so no field can be selected until MenueButton
		// re-enables it.
		GameObject.Find ("newPin").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		AudioScript.instance.playMusic (8);
		nextButton.SetActive (true);
		// Hides every bill panel and shows the option buttons again, so another bill can be chosen
		// through MenueButton.
		for(int j=0 ; j<arrayOfBill.Length ; j++){
			arrayOfBill [j].SetActive (false);
		}
		optionButttons.SetActive (true);
	}

	public void nextScene()
	{
		// Records the level flag in PlayerPrefs before the scene change.
		PlayerPrefs.SetString ("lvl3", "true");
		Application.LoadLevel ("AtmLogin");
	}

	/// <summary>
	/// Moves the shared arrow sprite to (pX, pY) and restarts its bounce.
	/// </summary>
	public void downArrow(float pX , float pY)
	{
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		// Stops any running iTween on the arrow and removes both effect components first, so
		// exactly one DownArrowEffect is attached after the move.
		iTween.Stop (GameObject.Find ("Arrow"));
		if(GameObject.Find ("Arrow").GetComponent<DownArrowEffect> ()!=null)
		{
			Destroy (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> ());
		}
		if(GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> ()!=null)
		{
			Destroy (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> ());
		}
		GameObject.Find ("Arrow").transform.position = new Vector2 (pX, pY);
		GameObject.Find ("Arrow").AddComponent<DownArrowEffect> ();
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
	}
}
