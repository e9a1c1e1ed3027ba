/*
 * Drives the wire-cutter tool. While idle it pulses in size; the player drags it over a target
 * rectangle to play its cutting animation once. When the animation ends, the teeth wire is hidden
 * and GameManager is updated so the tool step counts as done. mAllow stops the idle pulse while
 * the cutter is held, and mAllowStop keeps it stopped after the cut.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]

public class DragWireCutter : MonoBehaviour

{		
	Vector3 screenPoint;
	Vector3 offset;
	GameObject rightTeeth;
	GameObject leftTeeth;
	bool stop,stop2;
	GameObject stars;
	private float opacity=0.009f;
	private float MaxOpacity=1f;
	private float opacity2=0.009f;
	private float MaxOpacity2=1f;
	/// <summary>
	/// True while the cutter is held or after the cut; Update pulses only while it is false.
	/// </summary>
	public bool  mAllow=false;

	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;

	bool mAllowStop;

	bool chk;
	ParticleSystem pSystem;

	void Awake()
	{
		stars = GameObject.Find ("Stars");
		pSystem = stars.GetComponent<ParticleSystem>();
	}
	void Update()
	{

				// ZoomInOutModifier sets stopIt5, which blocks this branch, and wait clears it two
				// seconds later, so a pulse starts about every two seconds rather than every
				// frame.
				if (!GameManager.Instance.stopIt5 && !mAllow) {	
						ZoomInOutModifier (GameObject.Find ("wireCutter"), 2, 1.2f, 1.2f, 1.2f);
						StartCoroutine (wait ());
				}


	} 

	public void ZoomInOutModifier(GameObject pGameObject, float pTime, float pScaleValueX, float pScaleValueY, float pScaleValueZ)
	
	{
		
		// Grows to the given scale over pTime while the second tween, delayed 1.2 seconds, shrinks
		// back to 1; with pTime 2 the shrink starts before the grow would finish.
		iTween.ScaleTo(pGameObject, iTween.Hash("x", pScaleValueX, "y", pScaleValueY, "z", pScaleValueZ, "time", pTime));
		
		iTween.ScaleTo(pGameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", pTime, "delay", 1.2f));
		
		GameManager.Instance.stopIt5 = true;
		
	}
	IEnumerator wait()
	{
		yield return new WaitForSeconds(2);
		GameManager.Instance.stopIt5 = false;
		
	}

	void OnMouseDown()
	{
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,screenPoint.z));

			// Any pulse in progress is settled back to scale 1 when grabbed.
			iTween.ScaleTo(gameObject,iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1.2f));

			mAllow = true;
			gameObject.transform.GetComponent<Renderer>().sortingOrder=7;
			// arrow4 hints at the target only until the cut is finished, since completion sets
			// wireCutterCanMove true.
			if (!GameManager.Instance.wireCutterCanMove) {
						GameObject.Find("arrow4").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			}

		Cursor.visible=false;

		if(ActionDownEvent!=null)
		{
			ActionDownEvent();
		}

	}

	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y,screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		
		if(ActionMoveEvent!=null)
		{
			ActionMoveEvent();
		}



		if (!GameManager.Instance.wireCutterCanMove && !GameManager.Instance.isbtnPress) {
						if (GameObject.Find ("wireCutter").transform.position.x > -0.7187729f) {
								if (GameObject.Find ("wireCutter").transform.position.x < 1.125432f) {
										if (GameObject.Find ("wireCutter").transform.position.y < -0.733299f) {
												if (GameObject.Find ("wireCutter").transform.position.y > -1.075785f) {
														// stop stays false until the animation completes,
														// and the Playing check keeps later drag frames from
														// restarting the clip and the sound.
														if (stop == false && !GameObject.Find ("wireCutter").GetComponent<tk2dSpriteAnimator> ().Playing) {
																GameObject.Find ("wireCutter").GetComponent<tk2dSpriteAnimator> ().Play ();

							
					
									

							GameObject.Find ("wireCutterSound").GetComponent<AudioSource> ().Play ();
							
								}
														GameObject.Find("arrow4").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
														// Assigned with =, so repeated drag frames replace
														// the handler rather than stacking copies.
														GameObject.Find ("wireCutter").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = AnimatonCompleted;
				}

						}

				}

		}


		}
	}

	/// <summary>
	/// Runs at the end of the cut clip; setting stop keeps OnMouseDrag from playing it again.
	/// </summary>
	void AnimatonCompleted (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		GameManager.Instance.wireCutterDone = true;
		GameObject.Find ("btnSound").GetComponent<AudioSource>().Play();
		GameObject.Find ("wireCutter").GetComponent<tk2dSpriteAnimator> ().StopAndResetFrame ();
		stop=true;
		
		
		GameObject.Find("teethWire").SetActive(false);
		GameObject.Find ("starSound").GetComponent<AudioSource>().Play();
		pSystem.Play ();
		mAllow =true;
		mAllowStop = true;
		// Clearing stopIt3 and moveAllow lets the Next button pulse again in the tool scrollers'
		// Update, and toolNo5 false makes their OnMouseDown clear stopIt6.
		GameManager.Instance.stopIt3=false;
		GameManager.Instance.moveAllow = false;
		GameManager.Instance.wireCutterCanMove =true;
		GameManager.Instance.toolNo5 = false;
	
	}
	void OnMouseUp()
	{
		Cursor.visible=true;

		if(ActionUpEvent!=null)
		{
			ActionUpEvent();
		}
		gameObject.transform.position = new Vector3(0.9010218f, -2.249365f,0f);
		iTween.ScaleTo(gameObject,iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1.2f));


		// mAllow goes back to false, restarting the idle pulse, only if the cut has not happened
		// yet.
		if (!mAllowStop) {
						mAllow = false;
		}
		gameObject.transform.GetComponent<Renderer>().sortingOrder=5;
				if (!GameManager.Instance.wireCutterCanMove) {
						GameObject.Find("arrow4").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		
		}
	}



}
