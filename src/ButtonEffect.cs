/*
 * Rocks its object about the z axis. It first tilts it +5 degrees, then iTween swings it to -5 and
 * back forever at a steady 45 degrees per second.
 */
using UnityEngine;

/** ClassName : ButtonEffect
 * Description : This class contains methods related to Effects to given Buttons.
 **/

public class ButtonEffect : MonoBehaviour {
	
	void Start () {
		gameObject.transform.Rotate(new Vector3(0,0,5));
		iTween.RotateTo(gameObject,iTween.Hash("z", -5f, "loopType", iTween.LoopType.pingPong, "speed", 45f, "easeType",iTween.EaseType.linear));
	}
	
	void Update () {
		
	}
}
