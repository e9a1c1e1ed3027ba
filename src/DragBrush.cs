/*
 * Drives the toothbrush step. Update pulses the object named toothBrush every 2 seconds, using the
 * GameManager flag stopIt6, until the brush is grabbed. Dragging it inside a large rectangle plays
 * its animation, keeps a tissue sound going and fades the dirtness sprite by 0.009 alpha per
 * frame. When the alpha drops below zero, a one-time block swaps teeth for NewTeeth, plays a star
 * sound and particles, and sets brushDone. It also locks out further pulsing and clears stopIt7,
 * which lets DragBalm's Update start pulsing the balm.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]
public class DragBrush : MonoBehaviour
{
    /// <summary>
    /// Blocks the pulse in Update while held; stopmAllow keeps it set after cleaning is done.
    /// </summary>
    private bool mAllow = false;
    private bool stopmAllow = false;
    private GameObject stars;
    private ParticleSystem pSystem;
    
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;
    private GameObject newTeeth;

    private float opacity = .009f;
    private float MaxOpacity = 1f;

    private float opacity2 = .009f;
    private float MaxOpacity2 = 1f;

    /// <summary>
    /// Alpha of the dirtness sprite, kept across drags. 1 / 0.009 is about 111.1, so the 112th drag
    /// frame in the zone takes it below 0.
    /// </summary>
    private float maxOpacity = 1f;
    private float reduceOpacity = .009f;

    /// <summary>
    /// Stays 0 until cleaning completes; this gates the arrow5 hint and the completion block.
    /// </summary>
    int count;
    /// <summary>
    /// Set when the brush clip finishes; no more Play calls are made until mouse-up resets it.
    /// </summary>
    bool stop;

    /// <summary>
    /// NewTeeth is found before Start hides it, since GameObject.Find skips inactive objects.
    /// </summary>
    void Awake()
    {
        newTeeth = GameObject.Find("NewTeeth");
        stars = GameObject.Find("Stars");
        pSystem = stars.GetComponent<ParticleSystem>();
    }

    void Start()
    {
        newTeeth.SetActive(false);
        
    }

    void Update()
    {
        // A pulse starts only when no cycle is running: ZoomInOutModifier sets stopIt6 and wait
        // clears it after 2 seconds.
        if (GameManager.Instance.stopIt6 == false)
        {
            if (mAllow == false)
            {
                Debug.Log("aaww");
                ZoomInOutModifier(GameObject.Find("toothBrush"), 2.0F, 1.2f, 1.2f, 1.2F);
                StartCoroutine(wait());
            }
        }
        
    }

    /// <summary>
    /// Scales the object up over pTime, then back to 1 after a 1.2 second delay, and blocks new
    /// pulses until wait resets stopIt6.
    /// </summary>
    public void ZoomInOutModifier(GameObject pGameObject, float pTime, float pScaleValueX, float pScaleValueY, float pScaleValueZ)
    {
        iTween.ScaleTo(pGameObject, iTween.Hash("x", pScaleValueX, "y", pScaleValueY, "z", pScaleValueZ, "time", pTime));
        iTween.ScaleTo(pGameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", pTime, "delay", 1.2f));
        GameManager.Instance.stopIt6 = true;
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);
        GameManager.Instance.stopIt6 = false;
    }

    void OnMouseDown()
    {
        // Grab offset between the object and the cursor's world point, so dragging keeps the grab
        // point fixed.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = false;
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1.2f));
        if (count == 0)
        {
            GameObject.Find("arrow5").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        }
        
        // Raised while held; OnMouseUp restores 5.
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

            // Zone bounds: x in (-2.209821, 2.160223), y in (-1.674096, 1.674379), tested on the
            // object named toothBrush.
            if (GameObject.Find("toothBrush").transform.position.x > -2.209821f)
            {
                if (GameObject.Find("toothBrush").transform.position.x < 2.160223f)
                {
                    if (GameObject.Find("toothBrush").transform.position.y < 1.674379f)
                    {
                        if (GameObject.Find("toothBrush").transform.position.y > -1.674096f)
                        {
                            if (stop == false)
                            {
                                GameObject.Find("toothBrush").GetComponent<tk2dSpriteAnimator>().Play();
                            }

                            // Registers AnimatonCompleted so the finished clip sets stop.
                            GameObject.Find("toothBrush").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = AnimatonCompleted;
                            if (GameObject.Find("tissueSound").GetComponent<AudioSource>().isPlaying == false)
                            {
                                GameObject.Find("tissueSound").GetComponent<AudioSource>().Play();
                            }



                            // Decrements maxOpacity and applies it; the first frame in the zone
                            // sets alpha to 0.991.
                            GameObject.Find("dirtness").transform.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, maxOpacity = maxOpacity - reduceOpacity);
                            if (maxOpacity < 0f)
                            {
                                // count stays below 1 only until this block runs, so it executes
                                // once.
                                if (count < 1)
                                {
                                    GameObject.Find("arrow5").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                                    GameObject.Find("tissueSound").GetComponent<AudioSource>().Stop();
                                    GameManager.Instance.brushDone = true;
                                    GameObject.Find("teeth").SetActive(false);
                                    newTeeth.SetActive(true);
                                    GameObject.Find("starSound").GetComponent<AudioSource>().Play();
                                    pSystem.Play();
                                    mAllow = true;
                                    count++;
                                    stopmAllow = true;
                                    // Clearing stopIt7 lets DragBalm's Update begin its pulse
                                    // cycle, because it only pulses while that flag is false.
                                    GameManager.Instance.stopIt7 = false;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    void AnimatonCompleted(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
    {
        stop = true;
    }


    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        // Rewinds the brush animation. Clearing stop below lets the next drag play it again.
        GameObject.Find("toothBrush").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        transform.position = new Vector3(-0.7714862f, -2.335583f, 0);
        stop = false;

        iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1.2f));
        if (count == 0)
        {
            GameObject.Find("arrow5").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        }
        transform.gameObject.GetComponent<Renderer>().sortingOrder = 5;

        // After cleaning completes, mAllow is left true so the pulse never restarts.
        if (stopmAllow == false)
        {

            mAllow = false;
        }

    }

}
