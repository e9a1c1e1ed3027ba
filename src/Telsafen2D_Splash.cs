/*
 * Shows a banner ad, scales this object up from zero, then after time seconds reveals and moves
 * two leaf sprites found by name and loads the next scene in build order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Telsafen2D_Splash : MonoBehaviour
{
	[SerializeField]
	private iTween.EaseType easeType;

	[SerializeField]
	private float delay;

	[SerializeField]
	private float time = 1f;

	private void Start()
	{
		ConsoliAds.Instance.showAdmobBanner ();
		iTween.ScaleFrom (gameObject, iTween.Hash("x", 0, "y", 0, "easeType", iTween.EaseType.easeOutElastic, "loopType", easeType, "time", time, "delay", delay));
		// The wait inside this coroutine runs alongside the scale tween, which itself starts only
		// after delay.
		StartCoroutine(Leaf_Animation());
	}

	private IEnumerator Leaf_Animation ()
	{
		yield return new WaitForSeconds(time);
		GameObject.Find("leaf_2").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("leaf_1").GetComponent<SpriteRenderer>().enabled = true;

		iTween.MoveTo(GameObject.Find("leaf_2"), iTween.Hash("time", 0.35, "x", -0.496f, "y", 1.784f, "easetype", iTween.EaseType.easeInOutBounce));
		iTween.MoveTo(GameObject.Find("leaf_1"), iTween.Hash("time", 0.7f, "x", -0.246f, "y", 1.574f, "easetype", iTween.EaseType.easeInOutBounce));
		// Leaves room for the 0.7-second leaf move to finish before the scene changes.
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
