/*
 * Simulates a fast-cash withdrawal. An amount button calls EnterPin, which appends the amount's
 * text and calls Enter right away. Enter parses the text and starts generate100, which spawns one
 * note prefab for 100, 50, 20 or 10 and slides it down. It then chains to generate50, which swaps
 * the text lids, shows the slip and re-enables input. The stopPressing flag blocks EnterPin, clear
 * and Cancel until that chain finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class fastCashController_t : MonoBehaviour {

	public Text pinTxt;
	public GameObject padButton;
	public GameObject hint;
	public GameObject oneHundred;
	public GameObject fifty;
	public GameObject twenty;
	public GameObject ten;
	public GameObject textLid;
	public GameObject textLid1;
	public GameObject slip;
	public GameObject nextButton;

	public static fastCashController_t obj;
	/// <summary>
	/// Hundreds and remainder of the amount: 150 gives prefix 1 and postfix 50. These are only
	/// printed here.
	/// </summary>
	private int prefix;
	private int  postfix;
	public bool stopPressing;
	private int value;

	void Start(){
		Camera.main.aspect = 2f / 3f;
		obj = this;
		pinTxt.text = string.Empty;
		GameObject.Find ("Canvas").GetComponent<ShowImage> ().showimage();
	}

	void Update(){
		
	}

	public void EnterPin (string val){
		AudioScript.instance.playMusic (-111);
		// The flag is set before Enter runs, so repeated taps during the animation are ignored.
		if (!stopPressing) {
			stopPressing = true;
			nextButton.SetActive (false);
			slip.SetActive (false);
			// The field is empty at the start and after each run, so it normally holds just val.
			pinTxt.text = pinTxt.text + val;
			Enter ();
		}
	}

	public void clear(){
		AudioScript.instance.playMusic (-111);
		if (!stopPressing) {
			string temp = pinTxt.text;
			string newVal = string.Empty;
			for (int i = 0; i < temp.Length - 1; i++) {
				newVal += temp [i];
			}
			pinTxt.text = newVal;
		}
	}

	public void Cancel(){
		AudioScript.instance.playMusic (-111);
		if (!stopPressing) {
			Application.LoadLevel ("AtmOptions");
		}
	}

	public void Enter(){
		AudioScript.instance.playMusic (-111);
		AudioScript.instance.playMusic (9);
		stopPressing = true;
		textLid.SetActive (true);
		textLid1.SetActive (false);
		// int.Parse throws on text that is not a plain integer, so val must be digits.
		value = int.Parse (pinTxt.text);
		// Integer division drops the remainder, for example 50 / 100 is 0.
		prefix = value / 100;
		postfix = value - (prefix * 100);
		print ("value" + value);
		print ("prefix" + prefix);
		print ("postfix" + postfix);
		StartCoroutine (generate100 ());
		print ("na jani wapis");
	}

	public IEnumerator generate100(){
		yield return new WaitForSeconds (0.2f);
		padButton.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		// Only these four exact amounts spawn a note. Any other value skips straight to generate50
		// after 0.7s.
		if (value == 100) {
			GameObject tempObj = Instantiate (oneHundred, new Vector3 (0f, -4.167f, 0f), Quaternion.identity);
			// The static counter grows on each note, so every new note draws above the ones before
			// it.
			tempObj.GetComponent<SpriteRenderer> ().sortingOrder = StaticVariables.noteSort;
			StaticVariables.noteSort++;
			// The note slides from y -4.167 to -4.614 over 2s, and the wait below matches that
			// tween.
			tempObj.transform.DOMove (new Vector3 (0f, -4.614f, 0f), 2f).OnComplete (()=>{ 
			});
			yield return new WaitForSeconds (2f);
		} else if (value == 50) {
			GameObject tempObj = Instantiate (fifty, new Vector3 (0f, -4.167f, 0f), Quaternion.identity);
			tempObj.GetComponent<SpriteRenderer> ().sortingOrder = StaticVariables.noteSort;
			StaticVariables.noteSort++;
			tempObj.transform.DOMove (new Vector3 (0f, -4.614f, 0f), 2f).OnComplete (()=>{ 
			});
			yield return new WaitForSeconds (2f);
		} else if (value == 20) {
			GameObject tempObj = Instantiate (twenty, new Vector3 (0f, -4.167f, 0f), Quaternion.identity);
			tempObj.GetComponent<SpriteRenderer> ().sortingOrder = StaticVariables.noteSort;
			StaticVariables.noteSort++;
			tempObj.transform.DOMove (new Vector3 (0f, -4.614f, 0f), 2f).OnComplete (()=>{ 
			});
			yield return new WaitForSeconds (2f);
		} else if (value == 10) {
			GameObject tempObj = Instantiate (ten, new Vector3 (0f, -4.167f, 0f), Quaternion.identity);
			tempObj.GetComponent<SpriteRenderer> ().sortingOrder = StaticVariables.noteSort;
			StaticVariables.noteSort++;
			tempObj.transform.DOMove (new Vector3 (0f, -4.614f, 0f), 2f).OnComplete (()=>{ 
			});
			yield return new WaitForSeconds (2f);
		}

		StartCoroutine (generate50 ());
	}

	public IEnumerator generate50(){
		yield return new WaitForSeconds (2f);
		textLid.SetActive (false);
		textLid1.SetActive (true);
		yield return new WaitForSeconds (2f);
		AudioScript.instance.playMusic (9);
		slip.SetActive (true);
		pinTxt.text = string.Empty;
		nextButton.SetActive (true);
		// Input is re-enabled only here, about 4s after generate50 starts.
		stopPressing = false;
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play();
		AudioScript.instance.playMusic (8);
	} 

	public void nextScene()
	{
		PlayerPrefs.SetString ("lvl4", "true");
		Application.LoadLevel ("AtmLogin");
	}
}
