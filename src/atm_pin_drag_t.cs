using UnityEngine;
using DG.Tweening;

/// <summary>
/// Lets the player drag the ATM card; released short of the slot, it goes back to where the drag
/// began. pinCollision_t removes it once the card reaches the slot.
/// </summary>
public class atm_pin_drag_t : MonoBehaviour {
	Vector3 offset;
	Vector3 pos;

	void OnMouseDown(){
		pos = transform.position;
		offset = transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
	}

	void OnMouseDrag(){
		Vector3 mousePosition = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0)) + offset;
		transform.position = new Vector3 (mousePosition.x, mousePosition.y, 0);
	}

	void OnMouseUp(){
		transform.DOMove (pos, 1f);
	}
}
