/*
 * Lets the player drag a tool sprite across seven fixed rectangular target zones. Entering a zone
 * whose flag is still unset plays the tool's tk2d animation, and the completion callback bound for
 * that zone plays a sound, marks the zone done, drops a matching object off screen and increments
 * count. Update fires a one-time star burst when count reaches seven. While the tool is idle,
 * Update keeps it pulsing through ZoomInOutModifier and the wait coroutine, which pass the stopIt8
 * flag on GameManager back and forth. Mouse up returns the tool to its rest position and reports
 * completion to GameManager once all seven zone flags are set.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, so the drag
/// logic cannot run without this box collider.
/// </summary>
[RequireComponent(typeof (BoxCollider))]
public class DragPukler : MonoBehaviour
{

	/// <summary>
	/// Only the z component is read, as the depth passed to ScreenToWorldPoint.
	/// </summary>
	Vector3 screenPoint;
	/// <summary>
	/// Difference between the object's position and the world point under the cursor at press time.
	/// It is added back on every drag frame so the object keeps its grip point instead of snapping
	/// its pivot to the cursor.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// stop through stop7 each record that one target zone has been completed. A set flag keeps the
	/// animation from replaying in that zone, and all seven together mark the tool done on release.
	/// </summary>
	bool stop;
	bool stop2;
	bool stop3;
	bool stop4;
	bool stop5;
	bool stop6;
	bool stop7;
	/// <summary>
	/// Latches the seven-count reward so the sound, the particles and the stopIt9 reset run once.
	/// </summary>
	bool one;
	/// <summary>
	/// True while the player holds the tool, which suppresses the idle pulse in Update. It is
	/// cleared on release only while fewer than seven completions have been counted, so after the
	/// last one the pulse stays off.
	/// </summary>
	bool mAllow;
	/// <summary>
	/// Incremented by each completion handler; Update compares it to 7 and OnMouseUp checks whether
	/// it is below 7.
	/// </summary>
	int count;
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	GameObject stars;
	ParticleSystem pSystem;
	void Awake ()
	{
		stars = GameObject.Find ("Stars");
		pSystem = stars.GetComponent<ParticleSystem> ();
	}

	void Update ()
	{

		// The equality test together with the one latch makes the reward fire on the first frame
		// count reads 7.
		if (count == 7 && !one) {

			GameObject.Find ("starSound").GetComponent<AudioSource> ().Play();
			pSystem.Play ();
			one = true;
			GameManager.Instance.stopIt9 = false;
		}

		// stopIt8 acts as a shared busy flag. ZoomInOutModifier sets it so this block doesn't
		// start a new pulse every frame, and wait clears it two seconds later. The result is one
		// pulse per two seconds while the tool is not held.
		if (GameManager.Instance.stopIt8 == false && mAllow == false) {

			ZoomInOutModifier (GameObject.Find ("PlukerTool"), 2f, 1.2f, 1.2f, 1.2f);
			StartCoroutine (wait ());
		}
	}

	/// <summary>
	/// Queues two iTween scale tweens: up to the given scale over pTime, then back to 1 after a 1.2
	/// second delay. Called from Update, this means 1.2 on every axis over 2 seconds. It also sets
	/// stopIt8 so the pulse condition in Update stays false until wait clears it.
	/// </summary>
	public void ZoomInOutModifier (GameObject pGameObject, float pTime, float pScaleValueX, float pScaleValueY, float pScaleValueZ)
	{
		iTween.ScaleTo (pGameObject, iTween.Hash ("x", pScaleValueX, "y", pScaleValueY, "z", pScaleValueZ, "time", pTime));
		iTween.ScaleTo (pGameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", pTime, "delay", 1.2f));
		GameManager.Instance.stopIt8 = true;
		
	}

	/// <summary>
	/// Waits 2 seconds, matching the pulse time passed from Update, then clears stopIt8 so the next
	/// pulse can start.
	/// </summary>
	IEnumerator wait ()
	{
		yield return new WaitForSeconds (2f);
		GameManager.Instance.stopIt8 = false;
		
	}

	void OnMouseDown ()
	{
	
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Cursor.visible = false;

		// Setting mAllow stops the idle pulse while the tool is held, and the scale tween brings
		// it back to normal size if a pulse was in progress.
		mAllow = true;
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", 1.2f));
		// The arrow hint is shown only while the zone gated by stop is unfinished.
		if (stop == false) {
			GameObject.Find ("arrow7").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		}
		// Raising the sorting order draws the tool above neighbouring sprites while it is dragged;
		// OnMouseUp restores 5.
		gameObject.transform.GetComponent<Renderer> ().sortingOrder = 7;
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
		// Zone tests run only while GameManager.isbtnPress is false. Each nested block checks the
		// tool's world position against an open rectangle, and the seven x ranges do not overlap,
		// so at most one block matches per frame. Example: at (1.4, -0.3), 1.308661 < 1.4 <
		// 1.517393 and -0.4689876 < -0.3 < -0.2756489, so the first block plays the animation and
		// binds AnimatonCompleted3.
		if (GameManager.Instance.isbtnPress == false) {
		if (GameObject.Find ("PlukerTool").transform.position.x > 1.308661f) {
			if (GameObject.Find ("PlukerTool").transform.position.x < 1.517393f) {
				if (GameObject.Find ("PlukerTool").transform.position.y < -0.2756489f) {
					if (GameObject.Find ("PlukerTool").transform.position.y > -0.4689876f) {
						if (stop3 == false) {
							GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().Play ();
						}
						// The handler is assigned on every frame inside the zone, even after its
						// flag is set, replacing whichever handler an earlier zone bound.
						GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = AnimatonCompleted3;
					}
				}
			}
		}
		if (GameObject.Find ("PlukerTool").transform.position.x > 0.8895462f) {
			if (GameObject.Find ("PlukerTool").transform.position.x < 1.087071f) {
				if (GameObject.Find ("PlukerTool").transform.position.y < -0.3067352f) {
					if (GameObject.Find ("PlukerTool").transform.position.y > -0.9397364f) {
						if (stop2 == false) {
							GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().Play ();
						}
						GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = AnimatonCompleted2;
					}
				}
			}
		}
		if (GameObject.Find ("PlukerTool").transform.position.x > 0.566367f) {
			if (GameObject.Find ("PlukerTool").transform.position.x < 0.7566242f) {
				if (GameObject.Find ("PlukerTool").transform.position.y < -0.2186491f) {
					if (GameObject.Find ("PlukerTool").transform.position.y > -0.3988928f) {
						if (stop == false) {
							GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().Play ();
						}
						GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = AnimatonCompleted;
					}
				}
			}
		}
		if (GameObject.Find ("PlukerTool").transform.position.x > 0.02038145f) {
			if (GameObject.Find ("PlukerTool").transform.position.x < 0.1077322f) {
				if (GameObject.Find ("PlukerTool").transform.position.y < -0.2366699f) {
					if (GameObject.Find ("PlukerTool").transform.position.y > -0.4363289f) {
						if (stop4 == false) {
							GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().Play ();
						}
						GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = AnimatonCompleted4;
					}
				}
			}
		}
		if (GameObject.Find ("PlukerTool").transform.position.x > -0.3089377f) {
			if (GameObject.Find ("PlukerTool").transform.position.x < -0.2047701f) {
				if (GameObject.Find ("PlukerTool").transform.position.y < -0.2726371f) {
					if (GameObject.Find ("PlukerTool").transform.position.y > -0.4512099f) {
						if (stop5 == false) {
							GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().Play ();
						}
						GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = AnimatonCompleted5;
					}
				}
			}
		}
		if (GameObject.Find ("PlukerTool").transform.position.x > -0.5157843f) {
			if (GameObject.Find ("PlukerTool").transform.position.x < -0.42248f) {
				if (GameObject.Find ("PlukerTool").transform.position.y < -0.2179492f) {
					if (GameObject.Find ("PlukerTool").transform.position.y > -0.4356592f) {
						if (stop6 == false) {
							GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().Play ();
						}
						GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = AnimatonCompleted6;
					}
				}
			}
		}
		if (GameObject.Find ("PlukerTool").transform.position.x > -0.7645959f) {
			if (GameObject.Find ("PlukerTool").transform.position.x < -0.6557407f) {
				if (GameObject.Find ("PlukerTool").transform.position.y < -0.3268042f) {
					if (GameObject.Find ("PlukerTool").transform.position.y > -0.5134129f) {
						if (stop7 == false) {
							GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().Play ();
						}
						GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = AnimatonCompleted7;
					}
				}
			}
		}
		}
	}

	/// <summary>
	/// Completion handler for the zone gated by stop. It plays the pluck sound, hides the arrow7
	/// hint, rewinds the tool animation so it can play again in another zone, flags the zone, drops
	/// Plucker1 and counts the completion. The other six handlers do the same without the arrow
	/// step.
	/// </summary>
	void AnimatonCompleted (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		GameObject.Find ("hairPluckSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("arrow7").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().StopAndResetFrame ();
		stop = true;
		fallDown (GameObject.Find ("Plucker1"));
		count = count + 1;
	}

	void AnimatonCompleted2 (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		GameObject.Find ("hairPluckSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().StopAndResetFrame ();
		stop2 = true;
		fallDown (GameObject.Find ("Plucker2"));
		count = count + 1;
	}

	void AnimatonCompleted3 (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		GameObject.Find ("hairPluckSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().StopAndResetFrame ();
		stop3 = true;
		fallDown (GameObject.Find ("Plucker3"));
		count = count + 1;
	}

	void AnimatonCompleted4 (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		GameObject.Find ("hairPluckSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().StopAndResetFrame ();
		stop4 = true;
		fallDown (GameObject.Find ("Plucker4"));
		count = count + 1;
	}

	void AnimatonCompleted5 (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		GameObject.Find ("hairPluckSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().StopAndResetFrame ();
		stop5 = true;
		fallDown (GameObject.Find ("Plucker5"));
		count = count + 1;
	}

	void AnimatonCompleted6 (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		GameObject.Find ("hairPluckSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().StopAndResetFrame ();
		stop6 = true;
		fallDown (GameObject.Find ("Plucker6"));
		count = count + 1;
	}

	void AnimatonCompleted7 (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		GameObject.Find ("hairPluckSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("PlukerTool").GetComponent<tk2dSpriteAnimator> ().StopAndResetFrame ();
		stop7 = true;
		fallDown (GameObject.Find ("Plucker7"));
		count = count + 1;
	}

	void OnMouseUp ()
	{
		Cursor.visible = true;
		if (ActionUpEvent != null) {
			ActionUpEvent ();
		}
		// Every release snaps the tool back to a fixed rest position, whether or not a zone was
		// finished.
		gameObject.transform.position = new Vector3 (-0.7714862f, -2.335583f, 0f);
		if (stop == false) {
			GameObject.Find ("arrow7").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		}
		// Below seven completions, mAllow is cleared so Update resumes the idle pulse; at seven it
		// stays set.
		if (count < 7) {
			mAllow = false;
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", 1.2f));
		}
		// Completion is reported to GameManager from the seven zone flags, not from count.
		if (stop == true && stop2 == true && stop3 == true && stop4 == true && stop5 == true && stop6 == true && stop7 == true) {
			GameManager.Instance.pluckerToolDone = true;
		}
		gameObject.transform.GetComponent<Renderer> ().sortingOrder = 5;
	}

	/// <summary>
	/// Plays a sound and starts two iTween animations on obj: a rotation toward 1800 degrees on z,
	/// and a move to y -5 over 5 seconds.
	/// </summary>
	void fallDown (GameObject obj)
	{
		GameObject.Find ("pluckSound").GetComponent<AudioSource> ().Play ();
		iTween.RotateTo (obj, iTween.Hash ("z", 1800, "speed", 200, "time", 5.2f));
		iTween.MoveTo (obj, iTween.Hash ("y", -5f, "time", 5.0));
	}
}
