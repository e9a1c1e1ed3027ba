/*
 * Counts main-menu starts in PlayerPrefs to show a rating dialog every third time, opens a native
 * exit prompt on the Android back key, and loads scene 2 once the play animation has finished.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {
	
	void Start () {
		Debug.Log ("start");
		// For example, a stored count of 5 becomes 6, and since 6 % 3 == 0 the dialog is
		// scheduled; the count is read back after it is written.
		int count = PlayerPrefs.GetInt ("rating_dialog", 0);
		count++;
		PlayerPrefs.SetInt ("rating_dialog", count);

		if(PlayerPrefs.GetInt ("rating_dialog", 0) % 3 == 0)
		{
			StartCoroutine(ShowRateUsDialog());
		} 
		ConsoliAds.Instance.ShowAd (0);
	}

	/// <summary>
	/// Waits one second, then bounces RatingDialog into a fixed position over one second.
	/// </summary>
	public IEnumerator ShowRateUsDialog(){
		yield return new WaitForSeconds(1.0f);
		
		iTween.MoveTo(GameObject.Find ("RatingDialog"),iTween.Hash("position",new Vector3(-0.1140528f,0.607101f,0), "easeType",iTween.EaseType.easeOutBounce, "time",1.0f, "oncompletetarget", gameObject)); 
	}
	
	void Update () {

		// Escape is the Android back key; loadADObj runs before obj is used, and showAlert
		// receives exitGame, MainMenu and the prompt text.
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("hiiiii");
			GameManager.Instance.loadADObj ();
			GameManager.Instance.obj.Call("showAlert","exitGame","MainMenu","Are you sure you want to exit ?");
		}
	}


	/// <summary>
	/// The scene does not load on the press; it loads in onDone when the PlayButton animation
	/// completes.
	/// </summary>
	void onplayBtn(){
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play ();
		GameObject.Find("PlayButton").GetComponent<tk2dSpriteAnimator>().Play ();
		GameObject.Find ("PlayButton").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = onDone;
	}
	void onDone (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2){
		Application.LoadLevel(2); 
	}

	void moreFun(){
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en");
	}

	/// <summary>
	/// Quits the application; the message argument is not read.
	/// </summary>
	public void exitGame(string message){
		Application.Quit (); 
	}
}
