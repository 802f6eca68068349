/*
 * Drags the screwdriver with the cursor at z 0, and on release tweens it back over one second to
 * where the press began. It has no drop check of its own; screwCollision reacts when the child
 * named driver touches a screw and removes this component.
 */
using UnityEngine;
using DG.Tweening;
using System;

[RequireComponent(typeof(BoxCollider))]
public class screwDriverDrag : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 pos;
  

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    void OnMouseDown()
    {
        
        pos = gameObject.transform.position;
        
        // The offset between the object and the cursor's world point keeps the grab point fixed
        // under the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        
        gameObject.GetComponent<SpriteRenderer>().DOPause();
        
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;

        if (null != ActionDownEvent)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
        Vector3 mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(mousePoint) + offset;
        
        gameObject.transform.position = new Vector3(mousePosition.x, mousePosition.y,0);

      

        if (null != ActionMoveEvent)
        {
            ActionMoveEvent();
        }
    }
    void OnMouseUp()
    {
        Cursor.visible = true;
        // The collider is disabled during the return tween so the tool can't be grabbed again
        // until OnComplete re-enables it.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        
        gameObject.GetComponent<SpriteRenderer>().DOPlay();
        
        gameObject.transform.DOMove(pos, 1f, false).OnComplete(() =>
        {
            gameObject.GetComponent<BoxCollider>().enabled = true;
        });

        if (null != ActionUpEvent)
        {
            ActionUpEvent();
        }
    }
}
