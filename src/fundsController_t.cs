/*
 * Drives a two-stage keypad screen: while StaticVariables.passwordNumber is 0, digit presses fill
 * pinTxt up to four characters, and after Enter it switches to 1 and fills pinTxt2 up to three.
 * The second Enter hides the input fields and starts a two-second coroutine that shows the slip
 * and next button and resets both entries. pinchangerCollider_t reaches this object through the
 * static obj to show padButton, and both rely on passwordNumber to know which entry is active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class fundsController_t : MonoBehaviour {

	public static fundsController_t obj;
	/// <summary>
	/// Digit presses minus clears, clamped at 0 on clear; Enter, Cancel and the coroutine reset it
	/// to 0.
	/// </summary>
	public int numberOfClicks;
	public Text pinTxt;
	public Text pinSterics;
	public Text pinTxt2;
	public Text pinSterics2;
	public GameObject[] ArrayOfPadButtons;
	public GameObject padButton;
	public GameObject slip;
	public GameObject hint;
	public GameObject hidden1;
	public GameObject hidden2;
	public GameObject nextButton;
	public GameObject enterButton;
	public GameObject optionButttons;
	public GameObject amountField,amountTxt,accountField,accountTxt;
	// Use this for initialization
	void Start () {
		// passwordNumber is static and survives scene loads, so the screen must start back at the
		// first entry stage.
		StaticVariables.passwordNumber = 0;
		Camera.main.aspect = 2f/3f;
		downArrow (0,0.56f);
		obj = this;
		pinTxt.text = string.Empty;
		pinTxt2.text = string.Empty;
	
	
	}
	
	// Update is called once per frame
	void Update () {
		print(numberOfClicks);

	
	}

	public void MenueButton()
	{
		AudioScript.instance .playMusic(0);
		nextButton.SetActive(false);
		slip.SetActive(false);
		amountTxt.SetActive(true);
		amountField.SetActive(true);
		accountTxt.SetActive(true);
		accountField.SetActive(true);
		
		downArrow (0,-0.24f);

		GameObject.Find("RePin").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("newPin").GetComponent<BoxCollider2D>().enabled = true;
	}

	public void EnterPin(int val)
	{
		AudioScript.instance .playMusic(-111);

		// Stage 0 takes up to four digits into pinTxt; stage 1 takes up to three into pinTxt2.
		if(StaticVariables.passwordNumber == 0)
		{
			numberOfClicks++;
			if(pinTxt.text.Length<4)
			{
				pinTxt.text = pinTxt.text + val;
				// pinSterics mirrors the digits themselves here, not masking characters.
				pinSterics.text = pinTxt.text;
				enterButton.GetComponent<Button>().interactable = (false);
			}
			// Once full, every pad button is disabled so no more digits arrive and only Enter can
			// move on: pressing 5, 2, 8, 1 gives "5281" and locks the pad.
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
			if(pinTxt2.text.Length<3)
			{
				pinTxt2.text = pinTxt2.text + val;
				pinSterics2.text = pinTxt2.text;
				enterButton.GetComponent<Button>().interactable = (false);
			}
			if(pinTxt2.text.Length==3)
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
	/// Removes the last character of the active stage's entry and re-enables the whole pad, since
	/// any removal leaves room for another digit; Enter stays disabled until the entry is full
	/// again.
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
			// Copies all but the last character: "528" becomes "52"; with an empty entry Length-1
			// is -1, so the loop does not run and the text stays empty.
			for(int i = 0; i<tempString.Length-1;i++)
			{
				LatestString +=tempString[i];  
				pinSterics.text+=tempString[i];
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
				LatestString +=tempString[i];  
				pinSterics2.text+=tempString[i];
			}
			
			pinTxt2.text = LatestString;
			
			enterButton.GetComponent<Button>().interactable = (false);
		}

	}
	/// <summary>
	/// Returns to stage 0 from either stage: both entries and displays are emptied, the pad is
	/// hidden and unlocked, the arrow goes back to its first spot, and only newPin is clickable.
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
		
		for(int i = 0; i<ArrayOfPadButtons.Length;i++)
		{
			ArrayOfPadButtons[i].GetComponent<Button>().interactable = true;
		}
		
		downArrow (0,0.56f);
		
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
			// From here EnterPin and clear work on pinTxt2; RePin's collider is enabled so the
			// second field can open the pad.
			StaticVariables.passwordNumber = 1;
			numberOfClicks = 0;
			pinSterics.gameObject.SetActive(false);
			
			hidden1.SetActive(true);
			
			GameObject.Find("RePin").GetComponent<BoxCollider2D>().enabled = true;
			downArrow (0,-0.24f);
			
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
			print("yes");
			numberOfClicks = 0;
			hidden2.SetActive(false);
			hidden1.SetActive(false);
			padButton.SetActive(false);
			hint.SetActive(true);
			amountTxt.SetActive(false);
			amountField.SetActive(false);
			accountTxt.SetActive(false);
			accountField.SetActive(false);
			StartCoroutine(wiatForTansection());
		
		}
		
	}

	/// <summary>
	/// Waits two seconds, then hides the arrow, swaps the hint for the slip and next button and
	/// resets both entries to stage 0; unlike Cancel it disables both RePin and newPin so the pad
	/// cannot be opened again.
	/// </summary>
	IEnumerator wiatForTansection()
	{
		AudioScript.instance .playMusic(4);
		yield return new WaitForSeconds(2f);
		GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0F);
		AudioScript.instance .playMusic(9);
		hint.SetActive(false);
		slip.SetActive(true);
		nextButton.SetActive(true);
		pinTxt.text = string.Empty;
		numberOfClicks = 0;
		padButton.SetActive(false);
		pinSterics.text= string.Empty;
		pinSterics.gameObject.SetActive(true);
		enterButton.GetComponent<Button>().interactable = (false);
		
		pinTxt2.text = string.Empty;
		numberOfClicks = 0;
		pinSterics2.text= string.Empty;
		
		for(int i = 0; i<ArrayOfPadButtons.Length;i++)
		{
			ArrayOfPadButtons[i].GetComponent<Button>().interactable = true;
		}
		
		hidden1.SetActive(false);
		
		StaticVariables.passwordNumber = 0;
		
		GameObject.Find("RePin").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("newPin").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
		AudioScript.instance .playMusic(8);
	}
	
	public void nextScene()
	{
		AudioScript.instance .playMusic(0);
		// Records this screen as completed under the lvl6 key before loading AtmLogin.
		PlayerPrefs.SetString("lvl6", "true");
		Application.LoadLevel("AtmLogin");
	}

	/// <summary>
	/// Clears any arrow effect still attached, moves the arrow to (pX, pY) and attaches a fresh
	/// DownArrowEffect, so only one effect drives it.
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
