/*
 * Shows the first child as a rating prompt on every third Start while online and not yet rated. In
 * every other case, or once the player closes the prompt with Rated or Later, it enables the
 * BoxCollider2D on the object named newPin.
 */
using UnityEngine;

public class RateUs : MonoBehaviour {

	void Start () {
		if( Application.internetReachability != NetworkReachability.NotReachable ) {
			if (PlayerPrefs.GetInt("Rateus")==0) {
				// The later counter starts at 0, so the prompt appears on runs 0, 3, 6 and so on,
				// and runs 1 and 2 enable newPin at once.
				if( PlayerPrefs.GetInt("later")%3==0 ){
					this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
				}
				else{
					GameObject.Find("newPin").GetComponent<BoxCollider2D>().enabled=true;
				}
				PlayerPrefs.SetInt("later",PlayerPrefs.GetInt("later")+1);
		}
		else{
				GameObject.Find("newPin").GetComponent<BoxCollider2D>().enabled=true;
		}
	}
	else{
		GameObject.Find("newPin").GetComponent<BoxCollider2D>().enabled=true;
	}
	}
	public void Rated()
  	{
      TsAdsManager.RateUs ();
			GameObject.Find("newPin").GetComponent<BoxCollider2D>().enabled=true;
					this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
	PlayerPrefs.SetInt("Rateus",1);
  }
	public void Later(){
			GameObject.Find("newPin").GetComponent<BoxCollider2D>().enabled=true;
		this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
	}
}
