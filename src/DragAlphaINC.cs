/*
 * Lets the player drag an object. While it stays strictly inside the box between minX/maxX and
 * minY/maxY, spr fades in by 0.005 alpha per drag frame and a sound loops. Once alpha passes 1,
 * after about 200 frames inside the box, the sound stops, stars plays and actionName is sent to
 * targetObject; chk keeps this from happening again. The three events let other scripts react to
 * the press, to each drag frame and to the release.
 */
using UnityEngine;

/// <summary>
/// OnMouseDown, OnMouseDrag and OnMouseUp are only raised for objects with a collider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class DragAlphaINC : MonoBehaviour
{
	public float minX;
	public float minY;
	public float maxX;
	public float maxY;
	public string actionName;

	public tk2dSprite spr;
	public AudioSource sound;
	public ParticleSystem stars;
	public GameObject targetObject;

	bool chk = false;
	float alphaVar = 0;
	
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;

	Vector3 screenPoint;
	Vector3 offset;
	void OnMouseDown()
	{
		// Keeps the grab offset so the object does not jump to centre on the pointer.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Cursor.visible = false;

		if(ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}
	
	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		
		if(gameObject.transform.position.x > minX)
		{
			if(gameObject.transform.position.y > minY)
			{
				if(gameObject.transform.position.x < maxX)
				{
					if(gameObject.transform.position.y < maxY)
					{
						if(!chk)
						{
							if(alphaVar > 1)
							{
								chk = true;
								if(sound != null)
								{
									sound.Stop();
								}
								// stars must be assigned, because unlike sound it is not
								// null-checked.
								stars.Play();
								alphaVar = 1.0f;

								// The message is sent only when a target is set and actionName is
								// non-empty.
								if(targetObject && !actionName.Equals(string.Empty))
								{
									targetObject.SendMessage(actionName);
								}
							}
							else
							{
								alphaVar = alphaVar+0.005f;
								if(sound != null)
								{
									if(!sound.isPlaying)
										sound.Play();
								}

								spr.transform.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0 + alphaVar);
							}
						}
					}
				}
			}
		}
		
		if(ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
	}
	
	void OnMouseUp()
	{
		// Shows the cursor again after OnMouseDown hid it.
		Cursor.visible = true;

		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}
}
