/*
 * When a trigger collider named driver enters, it removes screwDriverDrag and BoxCollider from the
 * driver's parent, disables this object's collider and passes this object to the controller's
 * srewTop.
 */
using UnityEngine;

public class screwCollision : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if (col.transform.name== "driver")
        {
            Destroy(col.transform.parent.gameObject.GetComponent<screwDriverDrag>());
            Destroy(col.transform.parent.gameObject.GetComponent<BoxCollider>());
            gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("controller").GetComponent<withDrawlController_t>().srewTop(this.gameObject);
        }
    }
}
