/*
 * Menu button for the first character. On start it pulses and then shakes in a loop. A click
 * records it as the only selected character in GameManager and loads scene index 3. Awake flips
 * GameManager.isAdsOnScreen1 each time this object wakes, so the flag alternates true, false, true
 * across visits.
 */
using UnityEngine;

public class Char1 : MonoBehaviour
{
    void Awake()
    {
        if(!GameManager.Instance.isAdsOnScreen1)
        {
            GameManager.Instance.isAdsOnScreen1 = true;
        }
        else
        {
            GameManager.Instance.isAdsOnScreen1 = false;
        }
    }
    void OnMouseDown()
    {
		Debug.Log ("done");
		GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
        GameManager.Instance.character1 = true;
        GameManager.Instance.character2 = false;
        GameManager.Instance.character3 = false;
        GameManager.Instance.character4 = false;
        // char14leftEye is set both for this character and by Char4, matching the eye object that
        // ActiveChar keeps for characters 1 and 4.
        GameManager.Instance.char14leftEye = true;
        GameManager.Instance.char2leftEye = false;
        GameManager.Instance.char3leftEye = false;
        Application.LoadLevel(3);
    }


	// Use this for initialization
	void Start () {


        ZoomInOutModifier(gameObject, 1.2f, 1.2f, 1.2f, 1.2f);
		// The looping shake starts at 2.4 s, just as the pulse from ZoomInOutModifier ends (grow
		// from 0 to 1.2 s, shrink from 1.2 to 2.4 s); each loop lasts 6 s.
		iTween.ShakePosition(gameObject,iTween.Hash("x", 0.03f,"y",0.03, "loopType", iTween.LoopType.loop,"time",6f,"delay",2.4f));
	
	}

	public void ZoomInOutModifier(GameObject pGameObject,float pTime,
	                              float pScaleValueX,float pScaleValueY,float pScaleValueZ)
	{
		iTween.ScaleTo(pGameObject,iTween.Hash("x",pScaleValueX,"y",pScaleValueY,"z",pScaleValueZ,
		                                       "time",pTime));  
		iTween.ScaleTo (pGameObject, iTween.Hash ( "x", 1, "y", 1, "z", 1, "time", pTime, "delay", 1.2f));  
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
