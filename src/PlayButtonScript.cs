/*
 * Plays the PlayButton sprite animation when onplayBtn is called, and loads scene index 2 when
 * this object's animator finishes.
 */
using UnityEngine;

public class PlayButtonScript : MonoBehaviour {

	void Start () {
		Debug.Log ("start");
	}

	void Update () {

	}
	void onplayBtn(){
		GameObject.Find("PlayButton").GetComponent<tk2dSpriteAnimator>().Play ();
		gameObject.GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = AnimatonCompleted;
	}

	void AnimatonCompleted (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2){
		Application.LoadLevel(2);
	}
}
