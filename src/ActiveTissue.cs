/*
 * Pulses the tissue box in a loop until it is clicked, then reveals the tissue once.
 * GameManager.stopIt gates the loop: Update starts a pulse only while stopIt is false, and the
 * pulse sets it true. The wait coroutine clears it two seconds later, unless a click has already
 * cleared tissueBoxCanMove.
 */
using UnityEngine;
using System.Collections;

public class ActiveTissue : MonoBehaviour
{
    GameObject tissue;
    bool isActive;

    void Awake()
    {
        // Tissue is found before it is deactivated, because GameObject.Find skips inactive
        // objects; after this, only this reference can reach it.
        tissue = GameObject.Find("Tissue");
        tissue.SetActive(false);
    }
    void OnMouseDown()
    {
        iTween.ScaleTo(gameObject, iTween.Hash( "x", 1, "y", 1, "z", 1, "time", 1.2f));  
        GameManager.Instance.stopIt = true;
        // tissueBoxCanMove is cleared here, so the tissue appears only on the first click and wait
        // no longer restarts the pulse.
        if (GameManager.Instance.tissueBoxCanMove)
        {
            GameManager.Instance.tissueBoxCanMove = false;
            tissue.SetActive(true);

        }


    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!GameManager.Instance.stopIt)
        {
            ZoomInOutModifier(GameObject.Find("TissueBox"), 2, 1.2f, 1.2f, 1.2f);
            StartCoroutine(wait());

        }    

    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(2);
        if (GameManager.Instance.tissueBoxCanMove)
        {
            GameManager.Instance.stopIt = false;
        }
    }


    public void ZoomInOutModifier(GameObject pGameObject, float pTime,
        float pScaleValueX, float pScaleValueY, float pScaleValueZ)
    {
        iTween.ScaleTo(pGameObject, iTween.Hash("x", pScaleValueX, "y", pScaleValueY, "z", pScaleValueZ,
                                               "time", pTime));
        // The return to scale 1 is scheduled 1.2 s after the call, whatever pTime is; with pTime
        // 2, it is queued to start before the 2 s grow has finished.
        iTween.ScaleTo(pGameObject, iTween.Hash("x",1,"y",1,"z",1,"time",pTime,"delay",1.2f));

        // Setting stopIt here, in the same frame in which Update called this method, stops Update
        // from starting another pulse and another wait coroutine on every frame.
        GameManager.Instance.stopIt = true;


    }
}
