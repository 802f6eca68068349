/*
 * Rotates the object by circular dragging around its screen position, accepting only clockwise
 * steps. The static count totals accepted steps across all instances, and at 90 the object moves
 * to a fixed spot and the controller's Tie is called.
 */
using UnityEngine;
using DG.Tweening;
using System;

[RequireComponent(typeof(BoxCollider))]
public class screwTie : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 oldEulerAngles;
    float baseAngle;
    float previous;
    Vector3 screenPos;
    public float rotationSpeed = 1.0f;
    float angleOffset;
    int flag1=0, flag2=0;
   
	Vector3 vpos;
    int flagb=0;
   

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

	void Start () {
        count = 0;
		}
         
 	public static int count=0;
     public void resetcount()
      {
          count = 0;
          
      }

    void OnMouseDown()
    {

       Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
		pos = Input.mousePosition - pos;
		// baseAngle is the cursor angle minus the current rotation, so the object turns from where
		// it was grabbed instead of jumping to the cursor's angle.
		baseAngle = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg; 
		baseAngle -= Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;

        if (null != ActionDownEvent)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
		Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
		
		pos = Input.mousePosition - pos;
		float angle = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg - baseAngle;	
        // DeltaAngle gives the signed shortest difference, and a negative result means clockwise
        // motion; for example, z at 30 and a target of 20 gives -10, so the step is applied.
        float zDiff = Mathf.DeltaAngle(transform.rotation.eulerAngles.z, angle);		   
        if (zDiff < 0.0f)
        {
            count++;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        }
        if (count == 90)
        {
            gameObject.transform.position = new Vector3(-6.025f, -0.37f,0);
            GameObject.Find("controller").GetComponent<withDrawlController_t>().Tie();
        }

        if (null != ActionMoveEvent)
        {
            ActionMoveEvent();
        }
	}
    
    
    void OnMouseUp()
    {
        Cursor.visible=true;
        if (null != ActionUpEvent)
        {
            ActionUpEvent();
        }
    }

    
}
