/*
 * Drag handler for receipt sprites that works like the cash one but reports to the controller's
 * receiptPlaced. On press it saves the position and sorting order, shows the matching "Shadow"
 * object at half alpha and raises the sprite to order 50. While dragging it follows the cursor and
 * locks in place once it comes within 0.2 units of the shadow on both axes. A release that misses
 * hides the shadow, restores the order and tweens the sprite home over one second.
 */
using UnityEngine;
using DG.Tweening;
using System;

[RequireComponent(typeof(BoxCollider))]
public class rollDrag : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 pos;
    int sort;

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    void OnMouseDown()
    {

        pos = gameObject.transform.position;
        sort = gameObject.GetComponent<SpriteRenderer>().sortingOrder;

        // Keeping this offset lets the sprite move from the point the cursor grabbed rather than
        // jumping its centre under the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        GameObject.Find(gameObject.transform.name + "Shadow").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        // Tweens on the renderer are paused while held and resumed by DOPlay on release; the
        // colour is reset to white for the held state.
        gameObject.GetComponent<SpriteRenderer>().DOPause();
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 50;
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
        // Dropping the computed depth keeps the receipt at z 0 with the rest of the scene.
        gameObject.transform.position = new Vector3(mousePosition.x, mousePosition.y,0);

        // The hit box is a 0.4-unit square around the shadow with exclusive edges, so a shadow at
        // (0, 0) needs x and y both between -0.2 and 0.2.
        if(mousePosition.x> GameObject.Find(gameObject.transform.name + "Shadow").transform.position.x - 0.20f
            && mousePosition.y > GameObject.Find(gameObject.transform.name + "Shadow").transform.position.y - 0.20f
            && mousePosition.x < GameObject.Find(gameObject.transform.name + "Shadow").transform.position.x + 0.20f
            && mousePosition.y < GameObject.Find(gameObject.transform.name + "Shadow").transform.position.y + 0.20f)
        {
            // With this component and the collider gone, the receipt can no longer be picked up
            // after placement.
            Destroy(gameObject.GetComponent<rollDrag>());
            Destroy(gameObject.GetComponent<BoxCollider>());
            GameObject.Find(gameObject.transform.name + "Shadow").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("controller").GetComponent<withDrawlController_t>().receiptPlaced(GameObject.Find(gameObject.transform.name + "Shadow"));

        }

      

        if (null != ActionMoveEvent)
        {
            ActionMoveEvent();
        }
    }
    void OnMouseUp()
    {
        Cursor.visible = true;
        // Turning the collider off prevents a second grab until the one-second return tween
        // completes and re-enables it.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        GameObject.Find(gameObject.transform.name + "Shadow").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);
        gameObject.GetComponent<SpriteRenderer>().DOPlay();
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort;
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
