/*
 * Drags a cream over a rectangular zone. Each drag frame in the zone lowers the alpha of
 * forDownLips by 0.01 and keeps a tissue sound playing. When the alpha passes below zero, a
 * one-time completion stops the sounds, sets drageBam1, hides this object, plays the star
 * particles and increments countCream. Releasing the mouse snaps the cream back to a fixed
 * position.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragBalmCream1 : MonoBehaviour
{
    private GameObject stars;
    private ParticleSystem pSystem;

    /// <summary>
    /// Guards the completion block so it runs a single time.
    /// </summary>
    private bool one;
    private float opacity = .01f;
    /// <summary>
    /// Not reset on release, so progress builds up over several drags. From 1 at 0.01 per frame, it
    /// needs roughly 100 drag frames in the zone to drop below 0.
    /// </summary>
    private float MaxOpacity = 1f;
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

   private Vector3 screenPoint;
    private Vector3 offset;
    
    
    
    void Awake()
    {
        // Stars must be active at load for GameObject.Find to locate it.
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

        // Zone bounds: x in (-0.8573039, 0.9115544), y in (-0.6778498, 0.1321881), tested on the
        // object named BalmCream.
        if (GameObject.Find("BalmCream").transform.position.x > -0.8573039f)
        {
            if (GameObject.Find("BalmCream").transform.position.x < 0.9115544f)
            {
                if (GameObject.Find("BalmCream").transform.position.y < 0.1321881f)
                {
                    if (GameObject.Find("BalmCream").transform.position.y > -0.6778498f)
                    {
                        // Starts the sound only when it is idle, so it is not restarted every
                        // frame.
                        if (GameObject.Find("tissueSound").GetComponent<AudioSource>().isPlaying == false)
                        {
                            GameObject.Find("tissueSound").GetComponent<AudioSource>().Play();
                        }



                        // The assignment inside the constructor lowers the field and passes the
                        // new value, so the first frame in the zone sets alpha to 0.99.
                        GameObject.Find("forDownLips").transform.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, MaxOpacity = MaxOpacity - opacity);
                        if (MaxOpacity < 0f)
                        {
                            if (one == false)
                            {
                                GameObject.Find("tissueSound").GetComponent<AudioSource>().Stop();
                                GameObject.Find("lipBalmSound").GetComponent<AudioSource>().Stop();
                                GameManager.Instance.drageBam1 = true;
                                Cursor.visible = true;
                                // Deactivating ends further mouse events for this object. The
                                // particle system lives on Stars and is cached, so it still plays.
                                this.gameObject.SetActive(false);
                                pSystem.Play();
                                one = true;
                                GameManager.Instance.countCream++;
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
        transform.position = new Vector3(-0.2456427f, -0.4629421f, 0);

    }

}
