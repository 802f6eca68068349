/*
 * When the card enters the slot, this hides the guide arrow, removes the card's drag script and
 * collider so it cannot move or trigger again, and tweens the card into the slot over 1.5 seconds.
 * It then plays the effects and opens the PIN pad through login_t.obj.
 */
using UnityEngine;
using DG.Tweening;

public class pinCollision_t : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D (Collider2D other) 
	{
		if (gameObject.name == "atm_card" && other.name=="card_slot") {
			GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
            AudioScript.instance.playMusic(3);
            Destroy(GetComponent<atm_pin_drag_t>());
            Destroy(GetComponent<BoxCollider2D>());
			gameObject.GetComponent<SpriteRenderer>().sortingOrder=15;
			transform.position=new Vector3(1.8f,-2.318f,0);
			transform.DOScale(new Vector3(0.78f,0.56f,1), 1.5f);
			transform.DOMove (new Vector3 (1.75f,-1.95f,0), 1.5f).OnComplete (delegate	() {
                 GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
                AudioScript.instance.playMusic(8);
                login_t.obj.padButton.SetActive(true);
			});
		}
	}
}
