/*
 * Runs a vending machine screen: Coin animates an inserted coin and adds one to moenyCount, Press
 * and PressInt pick a letter and a number while credit remains, and Ok joins them into a code
 * looked up against item names. A match copies that item, animates it to the tray and only then
 * takes one credit and makes the copy tappable through ObjectTap. padStoper, once set by a match,
 * stops Coin from hiding hider.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class vendingController_t : MonoBehaviour {

	public static vendingController_t obj;
	public GameObject[] items;
	public GameObject[] charButtons;
	public GameObject[] intButtons;
	public string orderName;
	public string orderNumber;
	public string arrangedName;
	public GameObject coin;
	public bool generateCoin = true;
	public GameObject hider;
	public Text moneyTxt;
	public int moenyCount;
	public int odrerNumber;
	public GameObject screenFader;
	public GameObject glow;
	public GameObject FinalButtons;
	public GameObject tempObj;
	public GameObject nextButton;
	public bool padStoper;
	// Use this for initialization
	void Start () {
		obj = this;
		Camera.main.aspect = 2f/3f;
	}
	
	// Update is called once per frame
	void Update () {

		
	}
	/// <summary>
	/// Keeps one letter at a time: the pressed button is disabled and all others re-enabled, and
	/// orderName is replaced, not appended.
	/// </summary>
	public void Press(Button val)
	{
		print(val.name);
		AudioScript.instance .playMusic(0);
		if(moenyCount>0)
		{
			orderName = string.Empty;
			orderName += val.name; 
			for(int i = 0; i<charButtons.Length;i++)
			{
				charButtons[i].GetComponent<Button>().interactable = true;
			}
			val.GetComponent<Button>().interactable = false;
		}

	}
	
	public void PressInt(Button val)
	{
		AudioScript.instance .playMusic(0);
		if(moenyCount>0)
		{
			orderNumber = string.Empty;
			orderNumber += val.name;

			for(int i = 0; i<intButtons.Length;i++)
			{
				intButtons[i].GetComponent<Button>().interactable = true;
			}
			val.GetComponent<Button>().interactable = false;
		}
		
	}
	
	
	public void Ok()
	{
		AudioScript.instance .playMusic(0);
		// For example a letter button named A and a number button named 1 give A1, which must
		// equal an item GameObject's name exactly.
		arrangedName = orderName + orderNumber;
		print(arrangedName);
	
		for(int i = 0; i<intButtons.Length;i++)
		{
			intButtons[i].GetComponent<Button>().interactable = true;
		}
		
		for(int i = 0; i<charButtons.Length;i++)
		{
			charButtons[i].GetComponent<Button>().interactable = true;
		}

		for(int i =0; i<items.Length;i++)
		{
			if(arrangedName == items[i].name)
			{
				padStoper = true;
				hider.SetActive(true);
				// Credit is taken only in the inner OnComplete, about two seconds later, so
				// moneyTxt lags the purchase.
				tempObj = Instantiate(items[i],items[i].transform.position,items[i].transform.rotation);
				tempObj.GetComponent<SpriteRenderer>().sortingOrder = 2;
				tempObj.transform.DOMoveY(-2.3f,1f).OnComplete(delegate()
				{
					tempObj.transform.position = new Vector3(-.56f,-2.94f,0f);
					tempObj.transform.DOMoveY(tempObj.transform.position.y,1f);
					tempObj.transform.DOScale(0.5f,1f).OnComplete(delegate()
					{
					moenyCount = moenyCount-1;
					moneyTxt.text = string.Empty + moenyCount;
					tempObj.AddComponent<BoxCollider2D>();
					tempObj.AddComponent<ObjectTap>();

                   

					});
				});
				
			}
		}

		// Selections are cleared whether or not a code matched, so each order needs a fresh letter
		// and number.
		orderName = string.Empty;
		orderNumber = string.Empty;
		arrangedName = string.Empty;

	}
	
	
	public void Coin()
	{
		// generateCoin is cleared on the first call, so later calls do nothing.
		if(generateCoin)
		{
			generateCoin = false;
			GameObject coin_temp = Instantiate(coin,new Vector3(-2.46f , 3.67f ,0f),coin.transform.rotation);
			// Three chained tweens move the coin to (2.32, -1.81), then to (2.32, -0.81), then
			// shrink it to zero before the count rises and the copy is destroyed.
			coin_temp.transform.DOMove(new Vector3(2.32f,-1.81f,0f),1f).OnComplete(delegate()
			{
				coin_temp.transform.DOMove(new Vector3(2.32f,-.81f,0f),0.5f).OnComplete(delegate()
				{
					coin_temp.transform.DOScale(0f,1f).OnComplete(delegate()
					{
                       
						AudioScript.instance.playMusic(-111);
						moenyCount = moenyCount + 1;
						moneyTxt.text = string.Empty + moenyCount;
						Destroy(coin_temp);
						if(padStoper == false)
						{
							
							hider.SetActive(false);
						}
						
					});
				});
			});


		}
	}
	public void showNextButton()
	{
		GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
		AudioScript.instance .playMusic(8);
		screenFader.SetActive(true);
		nextButton.SetActive(true);
	}
	
	public void showFinalButtons()
	{
		GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
		AudioScript.instance .playMusic(8);
		screenFader.SetActive(true);
		FinalButtons.SetActive(true);

	}
	/// <summary>
	/// Writes an unlock key for Chocolate or CupCake and shows an ad for Food before every path
	/// returns to VendingMenu.
	/// </summary>
	public void nextScene()
	{
		if(Application.loadedLevelName == "Chocolate")
		{
			PlayerPrefs.SetString("lvl9", "true");
		}
		
		if(Application.loadedLevelName == "CupCake")
		{
			PlayerPrefs.SetString("lvl10", "true");
		}
		if (Application.loadedLevelName == "Food"){
			TsAdsManager.showvungleAds();
		}
		Application.LoadLevel("VendingMenu");
	}
	public void mainMenu()
	{
		Application.LoadLevel("MainMenu");
	}
	
	public void Restart()
	{
		Application.LoadLevel("Selection");
	}
	public void Rate()
	{
	}





}
