/*
 * Handles dragging the balm and tracks two rectangular target zones. Until the player grabs it,
 * Update pulses the object named balm every 2 seconds, and the GameManager flag stopIt7 keeps one
 * pulse cycle running at a time. While the balm is dragged inside a zone, its tk2d animation
 * plays. The completion callback for that zone hides that zone's arrow, reveals a cream object and
 * increments count. Once both zones are done, the pulse stops for good and mouse-up starts a
 * ping-pong hint on arrow6.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]
public class DragBalm : MonoBehaviour
{
    /// <summary>
    /// True while the balm is held or after both zones are done; Update starts no pulse while it is
    /// set. OnMouseUp clears it again only while count is below 2.
    /// </summary>
    private bool mAllow = false;
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;
    
    /// <summary>
    /// Set by the zone-one and zone-two completion callbacks. After that, Play is no longer called
    /// for that zone and its arrow is no longer shown or hidden on press and release.
    /// </summary>
    bool stop;
    bool stop2;

    /// <summary>
    /// Number of zone completions, raised by each completion callback; reaching 2 ends the pulse
    /// cycle.
    /// </summary>
    int count;
    
    private GameObject balmCream;
    private GameObject balmCream2;
    
    /// <summary>
    /// The creams are looked up in Awake, before Start deactivates them, because GameObject.Find
    /// only returns active objects.
    /// </summary>
    void Awake()
    {
        balmCream = GameObject.Find("BalmCream");
        balmCream2 = GameObject.Find("BalmCream2");

    }
    void Start()
    {
        balmCream.SetActive(false);
        balmCream2.SetActive(false);
    }


    void Update()
    {
        // stopIt7 false means no pulse is in progress. ZoomInOutModifier sets it true and wait
        // clears it 2 seconds later, so a pulse starts at most every 2 seconds.
        if (GameManager.Instance.stopIt7 == false)
        {
            if (mAllow == false)
            {
                ZoomInOutModifier(GameObject.Find("balm"), 2.0F, 1.2f, 1.2f, 1.2F);
                StartCoroutine(wait());
            }
        }
        // Keeps mAllow true once both zones are complete, so pulsing never resumes.
        if (count == 2)
        {
            mAllow = true;
        }   
        
    }

    /// <summary>
    /// Tweens the object up to the given scale over pTime, and queues a second tween back to scale
    /// 1 that starts after a 1.2 second delay. It then blocks new pulses via stopIt7.
    /// </summary>
    public void ZoomInOutModifier(GameObject pGameObject, float pTime, float pScaleValueX, float pScaleValueY, float pScaleValueZ)
    {
        iTween.ScaleTo(pGameObject, iTween.Hash("x", pScaleValueX, "y", pScaleValueY, "z", pScaleValueZ, "time", pTime));
        iTween.ScaleTo(pGameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", pTime, "delay", 1.2f));
        GameManager.Instance.stopIt7 = true;
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);
        GameManager.Instance.stopIt7 = false;
    }


    void OnMouseDown()
    {
        
        // Offset from the cursor's world point to the object, so the grab point stays under the
        // cursor while dragging.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = false;
        // Returns the object to scale 1, overriding any pulse in progress.
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1.2f));
        if (stop == false)
        {
            GameObject.Find("arrow6").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (stop2 == false)
        {
            GameObject.Find("arrow10").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        }
        

        // Draws the balm above neighbouring sprites while held; OnMouseUp restores 5.
        transform.gameObject.GetComponent<Renderer>().sortingOrder = 7;
        mAllow = true;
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

        if (GameManager.Instance.isbtnPress == false)
        {

            // Zone one is x in (-1.18135, 0.7119017) and y in (-1.719379, -0.8216125). For
            // example, a balm at (0, -1.2) is inside it. Zone two's y range starts at -0.8159975,
            // so the two zones never overlap.
            if (GameObject.Find("balm").transform.position.x > -1.18135f)
            {
                if (GameObject.Find("balm").transform.position.x < 0.7119017f)
                {
                    if (GameObject.Find("balm").transform.position.y < -0.8216125f)
                    {
                        if (GameObject.Find("balm").transform.position.y > -1.719379f)
                        {
                            if (stop == false)
                            {
                                GameObject.Find("balm").GetComponent<tk2dSpriteAnimator>().Play();
                            }

                            // Plain assignment replaces any earlier handler, so the zone the balm
                            // was last dragged in decides which callback runs when the clip ends.
                            GameObject.Find("balm").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = AnimatonCompleted;



                        }
                    }
                }
            }

            if (GameObject.Find("balm").transform.position.x > -0.9275405f)
            {
                if (GameObject.Find("balm").transform.position.x < 0.9409618f)
                {
                    if (GameObject.Find("balm").transform.position.y < -0.5836449f)
                    {
                        if (GameObject.Find("balm").transform.position.y > -0.8159975f)
                        {
                            if (stop2 == false)
                            {
                                GameObject.Find("balm").GetComponent<tk2dSpriteAnimator>().Play();
                            }

                            GameObject.Find("balm").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = AnimatonCompleted2;

                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finishes zone one: plays a sound, rewinds the animation, hides arrow6, marks the zone done,
    /// counts it and shows the first cream.
    /// </summary>
    void AnimatonCompleted(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
    {

        GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
        GameObject.Find("balm").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        GameObject.Find("arrow6").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        stop = true;
        count++;
        balmCream.SetActive(true);

    }
    /// <summary>
    /// Same as AnimatonCompleted for zone two, using arrow10 and the second cream.
    /// </summary>
    void AnimatonCompleted2(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
    {

        GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
        GameObject.Find("balm").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        GameObject.Find("arrow10").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        stop2 = true;
        
        balmCream2.SetActive(true);
        count++;
        
    }



    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        // Snaps the balm back to its rest position on every release.
        transform.position = new Vector3(0.9010218f, -2.249365f, 0);
        if (stop == false)
        {
            GameObject.Find("arrow6").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        }
        if (stop2 == false)
        {
            GameObject.Find("arrow10").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        }

        // While fewer than two zones are done, clearing mAllow lets Update resume pulsing.
        if(count<2)
        {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1.2f));
        mAllow = false;
        }
        
        transform.gameObject.GetComponent<Renderer>().sortingOrder = 5;
        // Both zones are complete, so arrow6 is made visible again to point onward.
        if (stop == true && stop2 == true)
        {
            GameObject.Find("arrow6").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
            StartCoroutine(pinpongArrowEffect());
        }
        
        
    }
    /// <summary>
    /// Loops arrow6 back and forth along x toward -0.0288112 at speed 0.5, and makes it transparent
    /// after 5 seconds.
    /// </summary>
    IEnumerator pinpongArrowEffect()
    {
        iTween.MoveTo(GameObject.Find("arrow6"), iTween.Hash("x", -0.0288112, "loopType", iTween.LoopType.pingPong, "speed", .5f));
        yield return new WaitForSeconds(5F);
        GameObject.Find("arrow6").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        
    }

}
