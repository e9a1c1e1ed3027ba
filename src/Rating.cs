/*
 * Controls the rating dialog: rateUs and SendEmail both slide this object to x -6 over 0.5 s
 * before opening a store page or a prefilled mail draft.
 */
using UnityEngine;
using System;

public class Rating : MonoBehaviour {
	private GameObject rateUsDialog;
	void Start () {

		rateUsDialog = GameObject.Find ("RatingDialog");
	
	}

	void Update () {
	}

	public void SendEmail(){
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-6,gameObject.transform.position.y,0), "easeType",iTween.EaseType.linear, "time",0.5f, "oncompletetarget", gameObject));

		string email = "feedback@studio.example";
		string subject = MyEscapeURL("Feeback: Lips Spa | V-12 | Play Store");
		string body = MyEscapeURL("");
		Application.OpenURL("mailto:"+email+"?subject="+subject+"&body="+body);
	}
	
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	public void rateUs(){
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-6,gameObject.transform.position.y,0), "easeType",iTween.EaseType.linear, "time",0.5f, "oncompletetarget", gameObject));
		// Stores the time using DateTime.Now.ToString(), whose format follows the device culture.
		PlayerPrefs.SetString ("RatingDate", DateTime.Now.ToString ());
		Application.OpenURL(ConsoliAds.Instance.RateUsURL());
	}

	public void destroyDialog(){
		Destroy (GameObject.Find ("RatingDialog"));
	}
}
