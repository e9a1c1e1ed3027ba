/*
 * Scrolls the ParentTool strip in steps of 4.5 when the object named Next or back is clicked,
 * keeping GameManager.destination between -18 and 0. Meanwhile it pulses the Next button whenever
 * GameManager.stopIt3 and moveAllow are both false.
 */
using UnityEngine;
using System.Collections;

public class MoveTool : MonoBehaviour {

	float move=4.5f;
	bool isMoveDone = false;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Zooming sets stopIt3 and wait clears it two seconds later, so the pulse repeats roughly
		// every two seconds.
		if (!GameManager.Instance.stopIt3 && !GameManager.Instance.moveAllow) {
			
			ZoomInOutModifier(GameObject.Find ("Next"), 2, 1.2f, 1.2f, 1.2f);
			
			StartCoroutine(wait());
		}

				// Incrementing countCream to 3 makes this reset run only once.
				if (GameManager.Instance.countCream == 2) {
						GameManager.Instance.toolNo6 = false;
						GameManager.Instance.stopIt3 = false;
						GameManager.Instance.moveAllow = false;

						GameManager.Instance.stopIt8=false;
		GameManager.Instance.countCream++;
		
						
		
		
	}
	}

	public void ZoomInOutModifier(GameObject pGameObject, float pTime, float pScaleValueX, float pScaleValueY, float pScaleValueZ)
	
	{
		
		iTween.ScaleTo(pGameObject, iTween.Hash("x", pScaleValueX, "y", pScaleValueY, "z", pScaleValueZ, "time", pTime));
		
		iTween.ScaleTo(pGameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", pTime, "delay", 1.2f));
		
		GameManager.Instance.stopIt3 = true;
		
	}
	
	IEnumerator wait()
	{
		yield return new WaitForSeconds(2);
		
		GameManager.Instance.stopIt3 = false;
		
	}

	void OnMouseDown()
	{
		// From 0, Next moves to -4.5, -9, -13.5 and -18; at -18 this test fails and further Next
		// clicks do nothing. isbtnPress locks both buttons until the tween ends.
		if (GameManager.Instance.destination > -18f && transform.name == "Next" && !GameManager.Instance.isbtnPress)
		{
			
			GameManager.Instance.isbtnPress = true;
			Debug.Log("hangover"+ GameManager.Instance.destination+ " teri yadoon ka "+ move);
			// destination is lowered inside the hash, so the tween target and the stored value
			// stay equal.
			iTween.MoveTo(GameObject.Find("ParentTool"),iTween.Hash("x", GameManager.Instance.destination=GameManager.Instance.destination-move, "Time", 1,"onComplete", "removeDrag", "oncompletetarget", gameObject));
			
		}
		
		if (GameManager.Instance.destination < 0f && transform.name == "back" && !GameManager.Instance.isbtnPress)
		{
			
			GameManager.Instance.isbtnPress = true;
			GameManager.Instance.destination = GameManager.Instance.destination+move;
			Debug.Log("hangover" + GameManager.Instance.destination);
			// onComplete calls removeDrag on this object when the one-second move ends, which
			// releases the click lock.
			iTween.MoveTo(GameObject.Find("ParentTool"),iTween.Hash("x", GameManager.Instance.destination, "Time", 1,"onComplete", "removeDrag", "oncompletetarget", gameObject));
			
		}

		// The tints read the updated destination, so Next dims to half alpha at -18 and back dims
		// at 0.
		if (GameManager.Instance.destination <= -18f) {
			GameObject.Find ("Next").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.5f);
				} else {
			GameObject.Find ("Next").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				}

		if (GameManager.Instance.destination >= 0f ) {
			GameObject.Find("back").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f);
				} else {
			GameObject.Find("back").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
				}
		GameManager.Instance.stopIt4 = false;
		GameManager.Instance.newTeethToolCanMove = false;
		
		
		if (!GameManager.Instance.toolNo5) {
						Debug.Log("in move tool");
						GameManager.Instance.stopIt6 = false;
						
		}
	}
	void removeDrag()
	{
		GameManager.Instance.isbtnPress = false;
	}
}
