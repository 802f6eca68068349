using UnityEngine;
/// <summary>
/// OnMouseDown, OnMouseDrag and OnMouseUp only fire on objects with a collider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class screwUntie : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    float baseAngle;
    int flag1 = 0, flag2 = 0;
    Vector3 vpos;
    int flagb = 0;
    public static int count = 0;
    public event System.Action ActionDownEvent;

    public event System.Action ActionMoveEvent;

    public event System.Action ActionUpEvent;
    public Vector3 oldEulerAngles;

    public float rotationSpeed = 1f;

    void Start()
    {
        count = 0;
    }
    public void resetcount()
    {
        count = 0;
    }
    void OnMouseDown()
    {
        // Convert center point to screen coordinates
        Vector3 sp1 = Camera.main.WorldToScreenPoint(transform.position);

        Vector3 sv1 = Input.mousePosition - sp1;

        // Pointer angle minus facing angle: with the pointer at 30° and transform.right at 10°,
        // baseAngle is 20.
        baseAngle = Mathf.Atan2(sv1.y, sv1.x) * Mathf.Rad2Deg;
        baseAngle -= Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;

        if (ActionDownEvent != null)
            ActionDownEvent();
    }

    float previous;

    void OnMouseDrag()
    {
        Vector3 sp = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 sv = Input.mousePosition - sp;
        // Continuing that example, a pointer at 50° gives a target of 30°, and DeltaAngle from the
        // current 10° is +20, so the screw turns.
        float deltaAngle = Mathf.Atan2(sv.y, sv.x) * Mathf.Rad2Deg - baseAngle;
        float diff = Mathf.DeltaAngle(transform.rotation.eulerAngles.z, deltaAngle);
        if (diff > 0)
        {
            // count goes up once per drag event that turns forward, not once per degree.
            count++;
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, deltaAngle));
        }
        // The check uses ==, so Untie runs once, on the 90th forward drag event.
        if (count == 90)
        {
            gameObject.transform.position = new Vector3(-6.025f, -0.37f, 0f);
            GameObject.Find("controller").GetComponent<withDrawlController_t>().Untie();
        }
        if (ActionMoveEvent != null)
            ActionMoveEvent();
    }
    void OnMouseUp()
    {
        // Activate mouse cursor
        Cursor.visible = true;

        if (ActionUpEvent != null)
            ActionUpEvent();
    }

    private float angleOffset;
    Vector3 screenPos;
}
