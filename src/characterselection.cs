using UnityEngine;

public class characterselection : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GameManager.Instance.loadDefault();
		ConsoliAds.Instance.ShowAd (1);
	}

    // Update is called once per frame
    void Update()
    {

    }

    void replayBtn()
    {
		GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
        Destroy(GameObject.Find("bgSound"));
        GameManager.Instance.isSpaSceneClear = false;
        Application.LoadLevel(1);
    }

}
