/*
 * Lets the player drag a pimple tool across three pimple sprites, fading each one out while the
 * tool is held over its rectangle. Each drag frame inside a rectangle lowers that pimple's alpha
 * by a fixed step. The first time the alpha drops below zero, a removal sound, a star sound and
 * particles play and count goes up; the flags one, two and three ensure each pimple is counted
 * once. Until grabbed, the tool pulses via the shared GameManager.stopIt9 flag, which
 * ZoomInOutModifier sets and the wait coroutine clears. On release the tool snaps back, and once
 * count is 3 it sets GameManager flags, including clearing stopIt10, which the face cream tool's
 * pulse checks.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]
public class DragPimpleTool : MonoBehaviour
{

    private Vector3 screenPoint;
    private Vector3 offset;


    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;


    bool stop;
    bool stop2;
    bool stop3;
    bool mAllow;

    /// <summary>
    /// Each flag records that its pimple (1, 2 or 3) has been removed, so its effects and count
    /// increment happen only once.
    /// </summary>
    bool one;
    bool two;
    bool three;


    GameObject stars;

    /// <summary>
    /// Total of removed pimples, from 0 to 3; reaching 3 completes this step on the next release.
    /// </summary>
    int count;

    ParticleSystem pSystem;

    /// <summary>
    /// Current alpha of each pimple, starting at 1 and lowered by the matching step on each drag
    /// frame over it.
    /// </summary>
    float maxOpacity1 = 1f;
    float maxOpacity2 = 1f;
    float maxOpacity3 = 1f;
    /// <summary>
    /// Fade step per drag frame: starting from 1, alpha is 0.001 after 111 frames and negative
    /// after 112, so a pimple needs about 112 frames of hovering to count.
    /// </summary>
    float reduceOpacity1 = 0.009f;
    float reduceOpacity2 = 0.009f;
    float reduceOpacity3 = 0.009f;

    void Awake()
    {
        stars = GameObject.Find("Stars");
        pSystem = stars.GetComponent<ParticleSystem>();
    }

    void Update()
    {
        // The flag is set synchronously in ZoomInOutModifier, so a new pulse starts only after the
        // coroutine clears it 2 s later, and only while mAllow is false.
        if (!GameManager.Instance.stopIt9 && !mAllow)
        {
            ZoomInOutModifier(GameObject.Find("PimpleTool"),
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
        // Grows to the given scale over pTime; the second tween, delayed 1.2 s, brings the scale
        // back to 1.
        iTween.ScaleTo(pGameObject, iTween.Hash("x", pScaleValueX, "y", pScaleValueY, "z", pScaleValueZ, "time", pTime));
        iTween.ScaleTo(pGameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", pTime, "delay", 1.2f));

        GameManager.Instance.stopIt9 = true;
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(2.0f);
        GameManager.Instance.stopIt9 = false;
    }

    void OnMouseDown()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1.2f));
        // Stops the idle pulse while the tool is held; OnMouseUp clears this only while pimples
        // remain.
        mAllow = true;

        // Keeps the grab offset, so the tool moves with the pointer without jumping to it.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
        new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        // The hint arrow is tied to Pimple2 and is shown only until that pimple is gone.
        if(!two)
        {
            GameObject.Find("arrow8").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        }


        transform.GetComponent<Renderer>().sortingOrder = 7;

        Cursor.visible = false;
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

      

        // The three rectangles are tested independently on each drag frame; none are tested while
        // GameManager.isbtnPress is set.
        if(!GameManager.Instance.isbtnPress)
        {
            if (GameObject.Find("PimpleTool").transform.position.x > 1.863252f)
            {
                if (GameObject.Find("PimpleTool").transform.position.x < 2.170644f)
                {
                    if (GameObject.Find("PimpleTool").transform.position.y < 0.2811842f)
                    {
                        if (GameObject.Find("PimpleTool").transform.position.y > 0.04025537f)
                        {
                            // The compound assignment lowers maxOpacity1 before the colour is
                            // built, so the sprite shows the new alpha. The value keeps decreasing
                            // past zero while the tool stays here, but the effects below run only
                            // once.
                            GameObject.Find("Pimple1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, maxOpacity1 -= reduceOpacity1);

                            // The test is strictly below zero, so an alpha of exactly 0 does not
                            // yet count.
                            if (maxOpacity1 < 0f)
                            {
                                if (!one)
                                {
                                    GameObject.Find("pimpeRemoveSound").GetComponent<AudioSource>().Play();
                                    GameObject.Find("starSound").GetComponent<AudioSource>().Play();
                                    pSystem.Play();
                                    one = true;

                                    count++;
                                }
                            }
                        }
                    }
                }
            }

            if (GameObject.Find("PimpleTool").transform.position.x > 1.381945f)
            {
                if (GameObject.Find("PimpleTool").transform.position.x < 1.620025f)
                {
                    if (GameObject.Find("PimpleTool").transform.position.y < -1.869874f)
                    {
                        if (GameObject.Find("PimpleTool").transform.position.y > -2.071326f)
                        {
                            // Pimple2 region: x about 1.382 to 1.620, y about -2.071 to -1.870;
                            // for example, (1.5, -1.95) fades it.
                            GameObject.Find("Pimple2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, maxOpacity2 -= reduceOpacity2);

                            if (maxOpacity2 < 0f)
                            {
                                if (!two)
                                {
                                    GameObject.Find("pimpeRemoveSound").GetComponent<AudioSource>().Play();
                                    // Removing this pimple hides the hint arrow permanently, since
                                    // OnMouseDown shows it only while two is false.
                                    GameObject.Find("arrow8").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                                    GameObject.Find("starSound").GetComponent<AudioSource>().Play();
                                    pSystem.Play();
                                    two = true;
                                    count++;
                                                                  
                                }
                            }
                        }
                    }
                }
            }

            if (GameObject.Find("PimpleTool").transform.position.x > -1.420061f)
            {
                if (GameObject.Find("PimpleTool").transform.position.x < -1.090413f)
                {
                    if (GameObject.Find("PimpleTool").transform.position.y < -1.173951f)
                    {
                        if (GameObject.Find("PimpleTool").transform.position.y > -1.466971f)
                        {
                            // Pimple3 region: x about -1.420 to -1.090, y about -1.467 to -1.174.
                            GameObject.Find("Pimple3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, maxOpacity3 -= reduceOpacity3);

                            if (maxOpacity3 < 0f)
                            {
                                if (!three)
                                {
                                    GameObject.Find("pimpeRemoveSound").GetComponent<AudioSource>().Play();
                                    GameObject.Find("starSound").GetComponent<AudioSource>().Play();
                                    pSystem.Play();
                                    three = true;
                                    count++;
                                }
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
            ActionUpEvent();


        // Returns the tool to its tray position on every release.
        transform.position = new Vector3(0.9010218f, -2.249365f, 0f);

        if(!two)
        {
            GameObject.Find("arrow8").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        }

        // While pimples remain, the tool goes back to idle so Update pulses it again; no scale
        // reset is tweened here.
        if (count < 3)
        {

            mAllow = false;
        }

        transform.GetComponent<Renderer>().sortingOrder = 5;

        // With all three removed, mAllow stays true, so the tool no longer pulses. Clearing
        // stopIt10 lets DragFaceCream's Update begin pulsing the face cream while that tool is not
        // held. These assignments repeat on every later release.
        if (count == 3)
        {
            
            GameManager.Instance.stopIt3 = false;
            GameManager.Instance.moveAllow = false;
            GameManager.Instance.toolNo6 = false;
            GameManager.Instance.stopIt10 = false;
            GameManager.Instance.pimpleToolDone = true;
        }
    }
}
