using UnityEngine;

public class showPosition : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		this.gameObject.transform.position = new Vector3(GameManager.Instance.xPos,GameManager.Instance.yPos,0);
	}
}
