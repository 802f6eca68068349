/*
 * Handles a click on a PIN field: it turns off its own collider, moves to the second entry stage
 * unless the object is named newPin, and opens padButton on the controller matching the current
 * scene, falling back to pinChangerController_t.
 */
using UnityEngine;

public class pinchangerCollider_t : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		AudioScript.instance .playMusic(0);
		GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0F);
		gameObject.GetComponent<BoxCollider2D>().enabled = !gameObject.GetComponent<BoxCollider2D>().enabled;
		if(gameObject.name== "newPin")
		{

		}
		else
		{
            StaticVariables.passwordNumber = 1;
		}

		if(Application.loadedLevelName == "BillsMenu")
		{
			billController_t.obj.padButton.SetActive(true);
		}
		else if (Application.loadedLevelName == "FundsTransfer")
		{
			fundsController_t.obj.padButton.SetActive(true);
		}
		else
		{
			pinChangerController_t.obj.padButton.SetActive(true);
		}

	}

}
