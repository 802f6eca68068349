/*
 * Runs a new-PIN and confirm-PIN keypad: StaticVariables.passwordNumber 0 fills pinTxt, 1 fills
 * pinTxt2, each up to four digits shown as asterisks. The first Enter moves to the confirm stage;
 * the second compares the two entries and, if equal, stores the PIN in PlayerPrefs under pinNumber
 * and shows the next button, otherwise shows a hint and leaves both entries as typed.
 * pinchangerCollider_t opens padButton through the static obj, and Cancel returns everything to
 * the first stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class pinChangerController_t : MonoBehaviour {

	public static pinChangerController_t obj;
	public int numberOfClicks;
	public Text pinTxt;
	public Text pinSterics;
	public Text pinTxt2;
	public Text pinSterics2;
	public GameObject[] ArrayOfPadButtons;
	public GameObject padButton;
	public GameObject hint;
	public GameObject hidden1;
	public GameObject hidden2;
	public GameObject nextButton;
	public GameObject enterButton;
	// Use this for initialization
	void Start () {
		StaticVariables.ResetAll ();
		Camera.main.aspect = 2f/3f;

		obj = this;
		pinTxt.text = string.Empty;
		pinTxt2.text = string.Empty;
		downArrow (0,0.48f);
	}
	
	// Update is called once per frame
	void Update () {
		print(numberOfClicks);
	}
	public void EnterPin(int val)
	{
		AudioScript.instance .playMusic(-111);
		if(StaticVariables.passwordNumber == 0)
		{
			numberOfClicks++;
			if(pinTxt.text.Length<4)
			{
				pinTxt.text = pinTxt.text + val;
				// Each accepted digit adds one asterisk, so the display length tracks pinTxt's.
				pinSterics.text = pinSterics.text + "*";
				enterButton.GetComponent<Button>().interactable = (false);
			}
			// At four digits the pad locks and Enter becomes available, e.g. 4, 0, 7, 2 gives
			// "4072" shown as "****".
			if(pinTxt.text.Length==4)
			{
				for(int i = 0; i<ArrayOfPadButtons.Length;i++)
				{
					ArrayOfPadButtons[i].GetComponent<Button>().interactable = false;
				}
				enterButton.GetComponent<Button>().interactable = (true);
			}

		}
		else
		{
			numberOfClicks++;
			if(pinTxt2.text.Length<4)
			{
				pinTxt2.text = pinTxt2.text + val;
				pinSterics2.text = pinSterics2.text + "*";
				enterButton.GetComponent<Button>().interactable = (false);
			}
			if(pinTxt2.text.Length==4)
			{
				for(int i = 0; i<ArrayOfPadButtons.Length;i++)
				{
					ArrayOfPadButtons[i].GetComponent<Button>().interactable = false;
				}
				enterButton.GetComponent<Button>().interactable = (true);
			}
		}
		}


	/// <summary>
	/// Drops the last digit of the active entry and rebuilds the asterisks to match; an empty entry
	/// stays empty because the copy loop runs Length-1 = -1 times. The pad is unlocked and Enter
	/// disabled until four digits are back.
	/// </summary>
	public void clear()
	{
		AudioScript.instance .playMusic(-111);

		if(StaticVariables.passwordNumber == 0)
		{
			string tempString = pinTxt.text;
			string LatestString = string.Empty;
			numberOfClicks--;
			if(numberOfClicks<0)
			{
				numberOfClicks = 0;
			}

			for(int i = 0; i<ArrayOfPadButtons.Length;i++)
			{
				ArrayOfPadButtons[i].GetComponent<Button>().interactable = true;
			}
			
			pinSterics.text = string.Empty;
			for(int i = 0; i<tempString.Length-1;i++)
			{
				LatestString +=tempString[i];  
				pinSterics.text+="*";
			}

			pinTxt.text = LatestString;
			
			enterButton.GetComponent<Button>().interactable = (false);
		}
		else
		{
			string tempString = pinTxt2.text;
			string LatestString = string.Empty;
			numberOfClicks--;
			if(numberOfClicks<0)
			{
				numberOfClicks = 0;
			}
			
			for(int i = 0; i<ArrayOfPadButtons.Length;i++)
			{
				ArrayOfPadButtons[i].GetComponent<Button>().interactable = true;
			}
			
			pinSterics2.text = string.Empty;
			for(int i = 0; i<tempString.Length-1;i++)
			{
				pinSterics2.text+="*";
				LatestString +=tempString[i];  
			}
			
			pinTxt2.text = LatestString;
			
			enterButton.GetComponent<Button>().interactable = (false);
		}






	}
	/// <summary>
	/// Empties both entries and hides the hint from a failed confirm, then goes back to stage 0
	/// with the arrow at the new-PIN field and only newPin clickable.
	/// </summary>
	public void Cancel()
	{
		AudioScript.instance .playMusic(-111);
	
		pinTxt.text = string.Empty;
		numberOfClicks = 0;
		padButton.SetActive(false);
		pinSterics.text= string.Empty;
		pinSterics.gameObject.SetActive(true);
		enterButton.GetComponent<Button>().interactable = (false);

		pinTxt2.text = string.Empty;
		numberOfClicks = 0;
		pinSterics2.text= string.Empty;
		hint.SetActive(false);
		for(int i = 0; i<ArrayOfPadButtons.Length;i++)
		{
			ArrayOfPadButtons[i].GetComponent<Button>().interactable = true;
		}
		
		downArrow (0,0.48f);

		hidden1.SetActive(false);

		StaticVariables.passwordNumber = 0;

		GameObject.Find("RePin").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("newPin").GetComponent<BoxCollider2D>().enabled = true;
	}
	public void Enter()
	{
		AudioScript.instance .playMusic(-111);


		if(StaticVariables.passwordNumber ==0)
		{
			padButton.SetActive(false);
			StaticVariables.passwordNumber = 1;
			numberOfClicks = 0;
			pinSterics.gameObject.SetActive(false);

			hidden1.SetActive(true);
			{
				
				GameObject.Find("RePin").GetComponent<BoxCollider2D>().enabled = true;
				downArrow (0,-0.25f);
			}

			for(int i = 0; i<ArrayOfPadButtons.Length;i++)
			{
				ArrayOfPadButtons[i].GetComponent<Button>().interactable = true;
			}
			enterButton.GetComponent<Button>().interactable = (false);
		}
		else
		
		{
			print(pinTxt.text);
			print(pinTxt2.text);
			// Both strings hold four digits here, since Enter is only interactable at that length;
			// "4072" against "4027" fails and shows the hint, while the entries stay for clear or
			// Cancel.
			if(pinTxt.text == pinTxt2.text)
			{
				AudioScript.instance .playMusic(3);
                print("yes");
				numberOfClicks = 0;
				hidden2.SetActive(true);
				padButton.SetActive(false);
				// Saves the confirmed PIN as plain text under pinNumber before the next button can
				// leave the scene.
				PlayerPrefs.SetString("pinNumber",pinTxt.text);
				nextButton.SetActive(true);
				GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
			}
			else
			{
				hint.SetActive(true);
			}
		}

	}
	
	/// <summary>
	/// Loads AtmLogin without writing an unlock key.
	/// </summary>
	public void nextScene()
	{
		AudioScript.instance .playMusic(0);
		Application.LoadLevel("AtmLogin");
	}
	
	/// <summary>
	/// Removes any arrow effect already attached before moving the arrow and adding a fresh
	/// DownArrowEffect, so effects do not stack.
	/// </summary>
	public void downArrow(float pX, float pY)
	{
	
		
		GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		iTween.Stop(GameObject.Find("Arrow"));
		if(GameObject.Find("Arrow").GetComponent<DownArrowEffect>()!=null)
		{
			Destroy (GameObject.Find("Arrow").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>()!=null)
		{
			Destroy (GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow").transform.position =  new Vector2(pX,pY);
		GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
	}
}
