/*
 * Uses the same drag-to-target scheme as the plucker script, but with two zones. Dragging the
 * cutter into a zone plays its tk2d animation, and the completion handler bound for that zone
 * hides a tooth object and its arrow hint and increments count. At two completions, Update fires a
 * star burst once and hands control on by clearing teehtCutterCanMove and setting
 * newTeethToolCanMove. While teehtCutterCanMove is true and stopIt2 is false, the cutter pulses.
 * ZoomInOutModifier and wait toggle teehtCutterCanMove to space the pulses two seconds apart.
 * Release returns the cutter to its rest spot and marks the tool done at two.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(BoxCollider))]
public class DragTeethCutter : MonoBehaviour
{

	Vector3 screenPoint;
	Vector3 offset;
	bool stop;
	bool stop2;
	bool one;
	int count;
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	GameObject stars;
	ParticleSystem pSystem;
	bool oneTime;
	bool chk;
	float opacity = 0.009f;
	float MaxOpacity = 1f;
	float opacity2 = 0.009f;
	float MaxOpacity2 = 1f;
	void Awake ()
	{
		stars = GameObject.Find ("Stars");
		pSystem = stars.GetComponent<ParticleSystem> ();
	}



	void Update ()
	{


		// Runs on the first frame count reads 2, latched by one. The oneTime check guards the
		// stopIt3 reset.
		if (count == 2 && !one) {
			GameObject.Find ("starSound").GetComponent<AudioSource> ().Play ();
			pSystem.Play ();
			one = true;
			GameManager.Instance.teehtCutterCanMove = false;
			GameManager.Instance.newTeethToolCanMove = true;
			if (oneTime == false) {
				GameManager.Instance.stopIt3 = false;
				oneTime = true;
			}
		}

		// ZoomInOutModifier clears teehtCutterCanMove at once, so this block runs on a single
		// frame, and wait sets the flag back after 2 seconds. stopIt2, set on press, holds the
		// pulse off while the cutter is handled.
		if (GameManager.Instance.teehtCutterCanMove == true && GameManager.Instance.stopIt2 == false) {
			ZoomInOutModifier (GameObject.Find ("teethCutter"), 2f, 1.2f, 1.2f, 1.2f);
			StartCoroutine (wait ());
		}
	}

	/// <summary>
	/// Scales the object up to the given values over pTime, then back to 1 after a 1.2 second
	/// delay. It clears teehtCutterCanMove so Update cannot start another pulse until wait restores
	/// it.
	/// </summary>
	public void ZoomInOutModifier (GameObject pGameObject, float pTime, float pScaleValueX, float pScaleValueY, float pScaleValueZ)
	{
		iTween.ScaleTo (pGameObject, iTween.Hash ("x", pScaleValueX, "y", pScaleValueY, "z", pScaleValueZ, "time", pTime));
		iTween.ScaleTo (pGameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", pTime, "delay", 1.2f));
		GameManager.Instance.teehtCutterCanMove = false;
	}

	IEnumerator wait ()
	{
		yield return new WaitForSeconds (2f);
		GameManager.Instance.teehtCutterCanMove = true;

	}

	void OnMouseDown ()
	{

		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));


		Cursor.visible = false;
		// A press halts the pulse by clearing teehtCutterCanMove and setting stopIt2. Each arrow
		// hint is shown only for a zone not yet finished.
		GameManager.Instance.teehtCutterCanMove = false;
		if (stop == false) {
			GameObject.Find ("arrow3").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		}

		if (stop2 == false) {
			GameObject.Find ("arrow11").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1);
		}
		GameManager.Instance.stopIt2 = true;
		gameObject.transform.GetComponent<Renderer> ().sortingOrder = 7;
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", 1.2f));
		if (ActionDownEvent != null) {
			ActionDownEvent ();
		}
	}

	void OnMouseDrag ()
	{

		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = curPosition;
		if (ActionMoveEvent != null) {
			ActionMoveEvent ();
		}
		// Zone tests run only while isbtnPress is false, and the two rectangles don't overlap in
		// x. Example: at (0.4, -0.7), 0.2959456 < 0.4 < 0.5307291 and -0.8656251 < -0.7 <
		// -0.6308416, so the first block matches and binds AnimatonCompleted.
		if (GameManager.Instance.isbtnPress == false) {
		Debug.Log ("here it comes");
		if (GameObject.Find ("teethCutter").transform.position.x > 0.2959456f) {
			if (GameObject.Find ("teethCutter").transform.position.x < 0.5307291f) {
				if (GameObject.Find ("teethCutter").transform.position.y < -0.6308416f) {
					if (GameObject.Find ("teethCutter").transform.position.y > -0.8656251f) {
						if (stop == false) {
							GameObject.Find ("teethCutter").GetComponent<tk2dSpriteAnimator> ().Play ();
						}
						GameObject.Find ("teethCutter").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = AnimatonCompleted;
					}
				}
			}
		}
		if (GameObject.Find ("teethCutter").transform.position.x > -0.9115586f) {
			if (GameObject.Find ("teethCutter").transform.position.x < -0.6206047f) {
				if (GameObject.Find ("teethCutter").transform.position.y < -0.5156746f) {
					if (GameObject.Find ("teethCutter").transform.position.y > -0.9013577f) {
						if (stop2 == false) {
							GameObject.Find ("teethCutter").GetComponent<tk2dSpriteAnimator> ().Play ();
						}
						GameObject.Find ("teethCutter").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = AnimatonCompleted2;
					}
				}
			}
		}
		}
	}

	/// <summary>
	/// Completion handler for the first zone. It plays two sounds, rewinds the cutter animation so
	/// it can run again, flags the zone, deactivates rightTeeth, counts the completion and hides
	/// arrow3. GameObject.Find returns only active objects, so rightTeeth has to be active here.
	/// </summary>
	void AnimatonCompleted (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("pluckSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("teethCutter").GetComponent<tk2dSpriteAnimator> ().StopAndResetFrame ();
		stop = true;
		GameObject.Find ("rightTeeth").SetActive (false);
		count = count + 1;
		GameObject.Find ("arrow3").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
	}


	void AnimatonCompleted2 (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("pluckSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("teethCutter").GetComponent<tk2dSpriteAnimator> ().StopAndResetFrame ();
		stop2 = true;
		// GameObject.Find skips inactive objects, so this check also skips the step once leftteeth
		// is already deactivated.
		if (GameObject.Find ("leftteeth") != null) {
			GameObject.Find ("leftteeth").SetActive (false);
		}
		count = count + 1;
		GameObject.Find ("arrow11").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
	}



	void OnMouseUp ()
	{
		Cursor.visible = true;
		if (ActionUpEvent != null) {
			ActionUpEvent ();
		}
		if (stop == false) {
			GameObject.Find ("arrow3").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		}
		
		if (stop2 == false) {
			GameObject.Find ("arrow11").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		}
		// Every release snaps the cutter back to a fixed rest position.
		gameObject.transform.position = new Vector3 (0.9010218f, -2.249365f, 0f);
		// Below two completions, stopIt2 is cleared, lifting one of the two holds on the pulse in
		// Update; at two, the tool is marked done instead.
		if (count < 2) {
			GameManager.Instance.stopIt2 = false;
		}
		gameObject.transform.GetComponent<Renderer> ().sortingOrder = 5;
		if (count == 2) {
			GameManager.Instance.teethCutterToolDone = true;
		}
	}
}
