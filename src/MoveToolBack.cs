/*
 * Does the same Next pulse and countCream reset as MoveTool, but scrolls ParentTool using its own
 * destination, which starts at -18. Next adds 4.5 up to 0 and back subtracts down to -18, with
 * two-second tweens and no click lock.
 */
using UnityEngine;
using System.Collections;

public class MoveToolBack : MonoBehaviour {
	
	float move=4.5f;
	/// <summary>
	/// Static, so every instance shares it; Start sets it back to -18 each time an instance starts.
	/// </summary>
	static float destination = -18f;
	
	void Start () {
		destination = -18f;
	}
	
	// Update is called once per frame
	void Update () {

		if (!GameManager.Instance.stopIt3 && !GameManager.Instance.moveAllow) {
			ZoomInOutModifier(GameObject.Find ("Next"), 2, 1.2f, 1.2f, 1.2f);
			StartCoroutine(wait());
				}
		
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
		// From -18, Next reaches -13.5, -9, -4.5 and 0, then stops; with no lock, a click during a
		// tween still changes destination and starts another move.
		if (destination < 0f && transform.name == "Next")
		{
			
			iTween.MoveTo(GameObject.Find("ParentTool"),iTween.Hash("x", destination=destination+move, "Time", 2));
			
		}
		
		if (destination > -18f && transform.name == "back")
		{
			Debug.Log("hangover");
			iTween.MoveTo(GameObject.Find("ParentTool"),iTween.Hash("x", destination=destination-move, "Time", 2));
			
		}
		iTween.ScaleTo (gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1.2f));
		GameManager.Instance.stopIt4 = false;
		GameManager.Instance.newTeethToolCanMove = false;
		
		
		if (!GameManager.Instance.toolNo5) {
			Debug.Log("in move tool");
			GameManager.Instance.stopIt6 = false;
			
		}
	}
}
