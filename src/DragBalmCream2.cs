/*
 * Drags the second cream over an upper zone, fading the forUpLips sprite by 0.01 alpha per drag
 * frame while a tissue sound plays. When the alpha goes below zero, it runs once: it stops the
 * sounds, sets drageBam2, deactivates itself, plays the star particles and increments countCream.
 * Each release moves the cream back to its rest point.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragBalmCream2 : MonoBehaviour
{
    private GameObject stars;
    private ParticleSystem pSystem;

    /// <summary>
    /// Ensures the completion block runs once.
    /// </summary>
    private bool one;
    private float opacity = .01f;
    /// <summary>
    /// Kept across drags; starting at 1 and losing 0.01 per frame, it takes about 100 frames in the
    /// zone to drop below 0.
    /// </summary>
    private float MaxOpacity = 1f;
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;



    void Awake()
    {
        // The star particle system is cached here, while Stars is active and findable.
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

        // Zone bounds: x in (-0.814748, 0.7557335), y in (0.09214067, 0.5054255), tested on the
        // object named BalmCream2.
        if (GameObject.Find("BalmCream2").transform.position.x > -0.814748f)
        {
            if (GameObject.Find("BalmCream2").transform.position.x < 0.7557335f)
            {
                if (GameObject.Find("BalmCream2").transform.position.y < 0.5054255f)
                {
                    if (GameObject.Find("BalmCream2").transform.position.y > 0.09214067f)
                    {
                        // Only starts the sound when it is not already playing.
                        if (GameObject.Find("tissueSound").GetComponent<AudioSource>().isPlaying == false)
                        {
                            GameObject.Find("tissueSound").GetComponent<AudioSource>().Play();
                        }
                        // Decrements MaxOpacity and applies it in one step; the first frame in the
                        // zone gives alpha 0.99.
                        GameObject.Find("forUpLips").transform.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, MaxOpacity = MaxOpacity - opacity);
                        if (MaxOpacity < 0f)
                        {
                            if (one == false)
                            {
                                GameObject.Find("tissueSound").GetComponent<AudioSource>().Stop();
                                GameManager.Instance.drageBam2 = true;
                                GameObject.Find("lipBalmSound").GetComponent<AudioSource>().Stop();
                                Cursor.visible = true;
                                // Hides the cream after completion, which also stops its mouse
                                // callbacks; the cached particle system is on another object.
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
        // Snap-back position used on every release.
        transform.position = new Vector3(0.09447813f, 0.2739861f, 0);

    }

}
