/*
 * Lets the player drag the new-teeth tool onto two tooth spots, right and left, each fitted once
 * by playing the tool's sprite animation. Until grabbed, the tool pulses via the shared
 * GameManager.stopIt4 flag, which ZoomInOutModifier sets and the wait coroutine clears after two
 * seconds. Each completed fitting shows its tooth sprite and increments count. When Update sees
 * count reach 2, it plays stars and a sound once and sets GameManager flags that stop the tool's
 * fitting and pulse. Releases snap the tool back to its tray and set newTeethDone once both spots
 * are fitted.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]
public class DragNewTeeth : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;


    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    /// <summary>
    /// stop marks the right spot as fitted and stop2 the left; keeping them separate lets both
    /// spots be completed.
    /// </summary>
    bool stop;
    bool stop2;
    /// <summary>
    /// Guards the completion block in Update so that it runs on only one frame.
    /// </summary>
    bool one;
    bool mAllow;

    GameObject stars;
    ParticleSystem pSystem;

    /// <summary>
    /// Number of completed fittings; it reaches 2 once both sides are done.
    /// </summary>
    int count = 0;

    GameObject rightTeeth;
    GameObject leftTeeth;


    float opacity = 0.009f;
    float MaxOpacity = 1f;
    float opacity2 = 0.009f;
    float MaxOpacity2 = 1f;

    void Awake()
    {
        // Both tooth sprites are found while still active, because GameObject.Find does not return
        // inactive objects; Start then hides them.
        rightTeeth = GameObject.Find("NewRightTeeth");
        leftTeeth = GameObject.Find("NewLeftTeeth");

        stars = GameObject.Find("Stars");
        pSystem = stars.GetComponent<ParticleSystem>();
    }


    void Start()
    {
        rightTeeth.SetActive(false);
        leftTeeth.SetActive(false);
    }

    void Update()
    {
        // Runs once, on the first frame after the second fitting completes. Setting
        // newTeethToolCanMove disables the hit tests in OnMouseDrag, setting stopIt4 and mAllow
        // keeps the pulse off, and stopIt5 is cleared on the shared GameManager.
        if(count == 2 && !one)
        {
            GameObject.Find("starSound").GetComponent<AudioSource>().Play();
            pSystem.Play();
            one = true;
            GameManager.Instance.newTeethToolCanMove = true;
            GameManager.Instance.stopIt5 = false;
            GameManager.Instance.stopIt4 = true;
            mAllow = true;
        }
        // The flag is set synchronously in ZoomInOutModifier, so the next pulse waits for the
        // coroutine to clear it 2 s later.
        if (!GameManager.Instance.stopIt4 && !mAllow)
        {
            ZoomInOutModifier(GameObject.Find("NewTeeth"),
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
        // Grows to the given scale over pTime; the second tween, delayed 1.2 s, scales back to 1.
        iTween.ScaleTo(pGameObject, iTween.Hash("x", pScaleValueX, "y", pScaleValueY, "z", pScaleValueZ, "time", pTime));
        iTween.ScaleTo(pGameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", pTime, "delay", 1.2f));

        GameManager.Instance.stopIt4 = true;
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(2.0f);
        GameManager.Instance.stopIt4 = false;
    }

    void OnMouseDown()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1.2f));


        // Keeps the pointer-to-tool offset, so grabbing the tool off-centre does not make it jump.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
        new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        if (count == 0)
        {
            GameObject.Find("arrow3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        }

        transform.GetComponent<Renderer>().sortingOrder = 7;

        Cursor.visible = false;
        if (ActionDownEvent != null)
            ActionDownEvent();

        // Suppresses the idle pulse while the tool is held.
        mAllow = true;
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        transform.position = curPosition;

        if (ActionMoveEvent != null)
            ActionMoveEvent();

        // Hit tests are skipped once both teeth are in, and while GameManager.isbtnPress is set.
        if (!GameManager.Instance.newTeethToolCanMove && !GameManager.Instance.isbtnPress)
        {

            // Right spot: x between about 0.499 and 0.750, y between about -0.984 and -0.558; for
            // example, (0.6, -0.7) qualifies.
            if (GameObject.Find("NewTeeth").transform.position.x > 0.4991448f)
            {
                if (GameObject.Find("NewTeeth").transform.position.x < 0.7498664f)
                {
                    if (GameObject.Find("NewTeeth").transform.position.y < -0.5576639f)
                    {
                        if (GameObject.Find("NewTeeth").transform.position.y > -0.9838907f)
                        {
                            if (!stop)
                            {
                                GameObject.Find("NewTeeth").GetComponent<tk2dSpriteAnimator>().Play();
                            }
                            // The handler is assigned even after this spot is finished, and the
                            // assignment replaces the previous handler, so a completion goes to
                            // whichever spot the tool was over last.
                            GameObject.Find("NewTeeth").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = AnimatonCompleted;


                        }
                    }
                }
            }

            // Left spot: x between about -0.624 and -0.366, y between about -0.940 and -0.498; for
            // example, (-0.5, -0.7) qualifies.
            if (GameObject.Find("NewTeeth").transform.position.x > -0.623968f)
            {
                if (GameObject.Find("NewTeeth").transform.position.x < -0.3664293f)
                {
                    if (GameObject.Find("NewTeeth").transform.position.y < -0.4982414f)
                    {
                        if (GameObject.Find("NewTeeth").transform.position.y > -0.9397364f)
                        {
                            if (!stop2)
                            {
                                GameObject.Find("NewTeeth").GetComponent<tk2dSpriteAnimator>().Play();
                            }
                            GameObject.Find("NewTeeth").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = AnimatonCompleted2;

                        }
                    }
                }
            }
        }
    }

    void AnimatonCompleted(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
    {
        // Rewinds the animation so the next fitting starts from its first frame.
        GameObject.Find("NewTeeth").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        stop = true;
        GameObject.Find("btnSound").GetComponent<AudioSource>().Play();

        rightTeeth.SetActive(true);
        count++;

        if (count != 0)
        {
            GameObject.Find("arrow3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        }
    }

    void AnimatonCompleted2(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
    {
        GameObject.Find("NewTeeth").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        stop2 = true;
        GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
        leftTeeth.SetActive(true);
        count++;

        if (count != 0)
        {
            GameObject.Find("arrow3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        }
    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        if (ActionUpEvent != null)
            ActionUpEvent();

        // Snaps the tool back to its tray on every release.
        transform.position = new Vector3(-0.7714862f, -2.335583f, 0f);


        // Before both fittings are done, the tool returns to idle: clearing mAllow lets Update
        // pulse it again. At count 2, mAllow stays true.
        if (count < 2)
        {
            mAllow = false;

            iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1.2f));
        }


        if (count == 0)
        {
            GameObject.Find("arrow3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        }



        // Both flags must be set, so newTeethDone is set on the first release after the second
        // fitting and again on each later release.
        if (stop && stop2)
        {
            GameManager.Instance.newTeethDone = true;
        }

        transform.GetComponent<Renderer>().sortingOrder = 5;
    }
}
