/*
 * Plays a one-time reveal animation when this object is clicked. It dims the screen and attaches
 * the glow to vendingController_t.obj.tempObj. It then grows and fades tempObj in while moving it
 * to the origin, and after a pause moves it off. Finally it restores the scene, counts the order
 * and destroys tempObj. All of this runs on state shared through vendingController_t.obj, so
 * tempObj and glow must be assigned before the click.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectTap : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}

	void OnMouseDown(){
		// Removing the collider first stops OnMouseDown from firing again on this object, so the
		// sequence runs once.
		Destroy (GetComponent<BoxCollider2D> ());
		vendingController_t.obj.screenFader.SetActive (true);
		vendingController_t.obj.glow.transform.position = vendingController_t.obj.tempObj.transform.position;
		vendingController_t.obj.tempObj.GetComponent<SpriteRenderer> ().sortingOrder = 11;
		// Parenting the glow makes it follow tempObj through the move and scale tweens. It is
		// unparented before tempObj is destroyed, so the glow survives.
		vendingController_t.obj.glow.transform.parent = vendingController_t.obj.tempObj.transform;

		// Zero scale and zero alpha give the tweens below an invisible starting point to animate
		// up from.
		vendingController_t.obj.tempObj.transform.localScale = new Vector3 (0, 0, 0);
		vendingController_t.obj.tempObj.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		vendingController_t.obj.glow.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);

		vendingController_t.obj.glow.GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 1), 3);
		vendingController_t.obj.tempObj.transform.DOScale (1f, 2f);
		vendingController_t.obj.tempObj.GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 1), 1);
		AudioScript.instance.playMusic (11);
		// The nested callbacks chain the steps: 1s to the origin, a 3s hold, then 1s to the exit
		// point.
		vendingController_t.obj.tempObj.transform.DOMove (new Vector3 (0, 0, 0), 1f).OnComplete (() => {
			vendingController_t.obj.tempObj.transform.DOMove (new Vector3 (0.49f, 7.59f, 0f), 1f).SetDelay (3).OnComplete (() => {
				vendingController_t.obj.screenFader.SetActive (false);
				if (vendingController_t.obj.moenyCount > 0) {
					vendingController_t.obj.hider.SetActive (false);
				}
				vendingController_t.obj.glow.transform.parent = null;
				vendingController_t.obj.glow.transform.position = new Vector3 (7.53f , 0.4893466f , 0f);
				vendingController_t.obj.padStoper = false;
				vendingController_t.obj.odrerNumber++;
				// The Next button appears only once three orders have finished.
				if (vendingController_t.obj.odrerNumber >= 3) {
					vendingController_t.obj.showNextButton ();
				}
				Destroy (vendingController_t.obj.tempObj);
				vendingController_t.obj.generateCoin = true;
			});
		});
	}
}
