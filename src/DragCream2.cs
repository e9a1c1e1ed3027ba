/*
 * Drags the second cream over the same face zone as DragCream1. Each drag frame there adds 0.005
 * to ShineFace's alpha and keeps the tissue sound playing. Passing 1 triggers a one-time
 * completion: it sets drageCream2, swaps the tissue sound for the star sound, restores the cursor,
 * deactivates this object and plays the particles. Releasing returns the cream to a fixed point.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragCream2 : MonoBehaviour
{

    private Vector3 screenPoint;
    private Vector3 offset;

    /// <summary>
    /// This script's own fade level for ShineFace; it takes about 200 frames in the zone to exceed
    /// 1.
    /// </summary>
    private float minOpacity = 0f;
    private float increaseOpacity = .005f;

    int count;

    bool stop;
    bool stop2;
    /// <summary>
    /// Guards the completion block so it runs once.
    /// </summary>
    bool one;

    private GameObject stars;
    private ParticleSystem pSystem;
    private GameObject shineFace;

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    void Awake()
    {
        // ShineFace is shared with DragCream1; each script writes its own counter to the sprite.
        shineFace = GameObject.Find("ShineFace");
        stars = GameObject.Find("Stars");
        pSystem = stars.GetComponent<ParticleSystem>();

    }

    void OnMouseDown()
    {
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
        // Zone bounds match DragCream1's: x in (-2.114641, 2.216853), y in (-0.6348135, 2.275046),
        // tested on the object named cream2.
        if (GameObject.Find("cream2").transform.position.x > -2.114641f)
        {
            if (GameObject.Find("cream2").transform.position.x < 2.216853f)
            {
                if (GameObject.Find("cream2").transform.position.y < 2.275046f)
                {
                    if (GameObject.Find("cream2").transform.position.y > -0.6348135f)
                    {
                        if (GameObject.Find("tissueSound").GetComponent<AudioSource>().isPlaying == false)
                        {
                            GameObject.Find("tissueSound").GetComponent<AudioSource>().Play();
                        }

                        // Raises minOpacity and applies it in one step; the first frame gives
                        // alpha 0.005.
                        shineFace.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, minOpacity = minOpacity + increaseOpacity);
                        if (minOpacity > 1f)
                        {
                            if (one == false)
                            {
                                GameManager.Instance.drageCream2 = true;
                                GameObject.Find("tissueSound").GetComponent<AudioSource>().Stop();
                                GameObject.Find("starSound").GetComponent<AudioSource>().Play();
                                Cursor.visible = true;
                                // Hides this cream once done, which also ends its drag callbacks.
                                this.gameObject.SetActive(false);
                                pSystem.Play();
                                one = true;
                            }
                        }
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

        // Rest point inside the zone; alpha changes only while dragging, so it has no effect at
        // rest.
        transform.position = new Vector3(-1.869456f, 1.53781f, 0);

    }
}
