/*
 * Lets the user drag this object with the mouse while keeping the grabbed point under the cursor.
 * It raises optional events on press, move and release. The BoxCollider requirement lets Unity
 * deliver the OnMouse callbacks to this object.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{

    private bool isChange = false;
    /// <summary>
    /// This field is static, so it holds the press position of whichever Drag instance was pressed
    /// last, not one position per object.
    /// </summary>
    public static Vector2 setPosOnUP;

    public event Action ActionDownEvent;

    public event Action ActionMoveEvent;

    public event Action ActionUpEvent;



    private Vector3 screenPoint;
    private Vector3 offset;


    void OnMouseDown()
    {
		gameObject.transform.GetComponent<Renderer>().sortingOrder = 20;
        // offset is the gap between the object and the cursor's world point. OnMouseDrag adds it
        // back, so the object keeps its grab point instead of snapping its pivot to the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (
                     new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));	
        Cursor.visible = false;
        setPosOnUP = gameObject.transform.position;
        // Each event is raised only after the state above has been set, and it is skipped when it
        // has no subscribers.
        if (ActionDownEvent != null)
            ActionDownEvent();
    }
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        if (ActionMoveEvent != null)
            ActionMoveEvent();
    }

    void OnMouseUp()
    {
		
        Cursor.visible = true;
        if (ActionUpEvent != null)
            ActionUpEvent();
    }
}
