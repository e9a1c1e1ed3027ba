/*
 * Pulses its object's x and y scale toward 0.9 and back in an endless linear iTween ping-pong
 * loop.
 */
using UnityEngine;

public class ArrowEffect : MonoBehaviour {

	
	void Start () {
		
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.9, "y", 0.9, "loopType", iTween.LoopType.pingPong, "speed", 1.05f, "easeType",iTween.EaseType.linear));		
	}
	
	void Update () {
		
	}
}
