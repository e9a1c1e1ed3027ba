using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class LipStick1 : MonoBehaviour {
	
	public GameObject[] lips;
	GameObject NameofObject;

	void Awake()
	{
		lips= new GameObject[15];
		for (int i = 1; i < 16; i++) {
						string str = "OrigionLipsStick" + i;
						NameofObject = GameObject.Find(str);
						lips [i-1] = NameofObject;
		}

		foreach (GameObject lip in lips) {
			Debug.Log (lip);
				}

		for (int i = 0; i < 15; i++) {
			lips[i].SetActive(false);
		}
	}

	void OnMouseDown()
	{
		iTween.MoveTo (GameObject.Find("LipStickStore"),iTween.Hash("x",-1.3,"Time",2));
		lips[0].SetActive (true);

	
	}




	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
