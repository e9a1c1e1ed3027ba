/*
 * Menu button for the second character, with the same click handling as the other character
 * buttons. A click plays btnSound, sets only character2 and char2leftEye among the shared flags,
 * and loads scene index 3. Its pulse and shake start later than those of the first character, so
 * the buttons animate one after another.
 */
using UnityEngine;

public class Char2 : MonoBehaviour
{
	void OnMouseDown()
    {
		Debug.Log ("done");
		GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
        GameManager.Instance.character2 = true;
        GameManager.Instance.character1 = false;
        GameManager.Instance.character3 = false;
        GameManager.Instance.character4 = false; 
        GameManager.Instance.char14leftEye = false;
        GameManager.Instance.char2leftEye = true;
        GameManager.Instance.char3leftEye = false;
        Application.LoadLevel(3);
    }
    // Use this for initialization
    void Start()
    {
		
		iTween.ShakePosition(gameObject,iTween.Hash("x", 0.03f,"y",0.03, "loopType", iTween.LoopType.loop,"time",9f,"delay",3.21f));
		ZoomInOutModifier(gameObject, 1.2f, 1.2f, 1.2f, 1.2f);

	}

	public void ZoomInOutModifier(GameObject pGameObject,float pTime,
	                              float pScaleValueX,float pScaleValueY,float pScaleValueZ)
	{
		// The grow runs from 1.2 to 2.4 s and the shrink from 2.2 to 3.4 s after start, one second
		// after the matching steps of Char1. The shake loop begins at 3.21 s, and each loop lasts
		// 9 s.
		iTween.ScaleTo(pGameObject,iTween.Hash("x",pScaleValueX,"y",pScaleValueY,"z",pScaleValueZ,
		                                       "time",pTime,"delay",1.2f));  
		iTween.ScaleTo (pGameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", pTime, "delay", 2.2f));  
	}


    // Update is called once per frame
    void Update()
    {

    }
}
