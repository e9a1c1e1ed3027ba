/*
 * Lets the player drag the face cream tool with the mouse and apply it to one of two face areas.
 * Until the tool is grabbed, Update pulses its scale through the shared GameManager.stopIt10 flag,
 * which ZoomInOutModifier sets and the wait coroutine clears two seconds later. Dragging over a
 * target rectangle plays the tool's sprite animation, and the completion handler chosen by that
 * rectangle shows the matching cream sprite and ends further applications. Releasing the mouse
 * snaps the tool back to its tray position and restarts the pulse only if no cream was applied.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]
public class DragFaceCream : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    private float increaseOpacity = 0.009f;
    private float minOpacity;

    private int count;
    private bool stop;
    private bool stop2;
    /// <summary>
    /// Set on grab; while true, Update does not start the idle pulse.
    /// </summary>
    private bool mAllow;

    GameObject shineFace;
    GameObject cream;
    GameObject cream2;

    /// <summary>
    /// Set once a cream application completes; OnMouseUp then leaves mAllow true, so the pulse
    /// never resumes.
    /// </summary>
    private bool stopmAllow;


    void Awake()
    {
        shineFace = GameObject.Find("ShineFace");
        cream = GameObject.Find("cream");
        cream2 = GameObject.Find("cream2");
    }

    void Start()
    {
        // Awake finds these objects while they are still active, because GameObject.Find does not
        // return inactive objects; Start then hides the shine overlay by zeroing its alpha and
        // deactivates both cream sprites.
        shineFace.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        cream.SetActive(false);
        cream2.SetActive(false);
    }


    void Update()
    {
        // The flag is set synchronously inside ZoomInOutModifier, so only one pulse starts per
        // cycle; the coroutine clears it after 2 s, giving one pulse about every two seconds while
        // the tool is idle.
        if (!GameManager.Instance.stopIt10 && !mAllow)
        {
            ZoomInOutModifier(GameObject.Find("faceCream"),
                     2.0f, // pTime
                     1.2f, // pScaleValueX
                     1.2f, // pScaleValueY
                     1.2f);// pScaleValueZ
            StartCoroutine(wait());
        }


    }



    public void ZoomInOutModifier(GameObject pGameObject
  , float pTime, float pScaleValueX, float pScaleValueY, float pScaleValueZ)
    {
        // Grows to the given scale over pTime; the second tween, delayed 1.2 s, scales back to 1
        // over the same time.
        iTween.ScaleTo(pGameObject, iTween.Hash("x", pScaleValueX, "y", pScaleValueY, "z", pScaleValueZ, "time", pTime));
        iTween.ScaleTo(pGameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", pTime, "delay", 1.2f));

        GameManager.Instance.stopIt10 = true;
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(2.0f);
        GameManager.Instance.stopIt10 = false;
    }


    void OnMouseDown()
    {


        // Stores the gap between the tool and the pointer's world position, so the drag keeps that
        // gap instead of jumping the tool's centre to the pointer.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
        new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = false;

        mAllow = true;

        // Tweens back to normal scale, cancelling the enlarged size of any pulse in progress.
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1.2f));

        // The hint arrow is shown only while no cream has been applied.
        if (count == 0)
        {
            GameObject.Find("arrow9").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        }

        // Draws the held tool above the face; OnMouseUp restores order 5.
        transform.GetComponent<Renderer>().sortingOrder = 7;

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



        // Both rectangles are tested on every drag frame; for example, a position of (1.0, 1.0)
        // lies in the first and (-1.0, 1.0) in the second. They share stop, so once either
        // animation completes, neither rectangle starts it again.
        if(!GameManager.Instance.isbtnPress)
        {
            if (GameObject.Find("faceCream").transform.position.x > 0.4652834f)
            {
                if (GameObject.Find("faceCream").transform.position.x < 2.281646f)
                {
                    if (GameObject.Find("faceCream").transform.position.y < 2.281646f)
                    {
                        if (GameObject.Find("faceCream").transform.position.y > 0.4249478f && !stop)
                        {

                            GameObject.Find("faceCream").GetComponent<tk2dSpriteAnimator>().Play();
                            // Assigning AnimationCompleted replaces the previous handler, so the
                            // one that runs belongs to the rectangle the tool was over most
                            // recently.
                            GameObject.Find("faceCream").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = AnimatonCompleted;
                        }
                    }
                }
            }

            if (GameObject.Find("faceCream").transform.position.x > -2.294645f)
            {
                if (GameObject.Find("faceCream").transform.position.x < -0.04683518f)
                {
                    if (GameObject.Find("faceCream").transform.position.y < 2.146954f)
                    {
                        if (GameObject.Find("faceCream").transform.position.y > -0.04683518f && !stop)
                        {
                            GameObject.Find("faceCream").GetComponent<tk2dSpriteAnimator>().Play();
                            GameObject.Find("faceCream").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = AnimatonCompleted2;
                        }
                    }
                }
            }
        }

    }

    void AnimatonCompleted(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
    {
        count++;
        cream.SetActive(true);
        stop = true;
        GameObject.Find("btnSound").GetComponent<AudioSource>().Play();

        stopmAllow = true;


        // count is at least 1 after the increment above, so the arrow is hidden here.
        if (count != 0)
        {
            GameObject.Find("arrow9").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        }
    }


    void AnimatonCompleted2(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
    {
        GameObject.Find("btnSound").GetComponent<AudioSource>().Play();

        count++;
        cream2.SetActive(true);
        stop = true;
        stopmAllow = true;

        if (count != 0)
        {
            GameObject.Find("arrow9").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        }

    }



    void OnMouseUp()
    {
        Cursor.visible = true;

        if (ActionUpEvent != null)
            ActionUpEvent();

        // Stops any unfinished application animation and rewinds it to its first frame.
        GameObject.Find("faceCream").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();

        if (count == 0)
        {
            GameObject.Find("arrow9").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        }

        transform.GetComponent<Renderer>().sortingOrder = 5;

        // Snaps the tool back to its tray position wherever it was dropped.
        transform.position = new Vector3(0, -2.335583f, 0f);

        // Only when nothing was applied does the tool return to idle: clearing mAllow lets Update
        // pulse it again.
        if (!stopmAllow)
        {
            mAllow = false;
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1.2f));
        }
    }
}
