/*
 * Drags a cream; while the object named cream is inside a zone, each drag frame lowers two integer
 * alpha counters and applies them to the RightArmDamage and DumyDamBlood sprites. Releasing moves
 * cream back to a fixed point.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]

public class DragCream : MonoBehaviour
{
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// Integer alpha counters; each starts at 100 and drops by 1 per drag frame in the zone, with
    /// no lower limit.
    /// </summary>
    int damageAlpha = 100;
    int bloodAlpha = 100;


    void OnMouseDown()
    {
        // Offset that keeps the grab point under the cursor during the drag.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = false;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }


    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

        // Zone bounds: x in (-0.5072209, 0.8500717), y in (-2.79541, -1.463889), tested on the
        // object named cream.
        if (GameObject.Find("cream").transform.position.x > -0.5072209f)
        {
            if (GameObject.Find("cream").transform.position.x < 0.8500717f)
            {
                if (GameObject.Find("cream").transform.position.y < -1.463889f)
                {
                    if (GameObject.Find("cream").transform.position.y > -2.79541f)
                    {
                        // The compound assignment decrements the field and passes the result, so
                        // the first frame in the zone uses 99.
                        GameObject.Find("RightArmDamage").transform.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, damageAlpha -= 1);
                        GameObject.Find("DumyDamBlood").transform.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, bloodAlpha -= 1);
                    }
                }
            }
        }
    }


    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }


        // Assigning a Vector2 to the position sets z to 0. The rest point's x of -1.821561 lies
        // outside the zone.
        GameObject.Find("cream").transform.position = new Vector2(-1.821561f, -2.79541f);

    }

}
