/*
 * Collects fifteen lipstick objects named OrigionLipsStick1 to 15 into slots 0 to 14 and hides
 * them all; a click slides LipStickStore to x -1.3 and shows the first one.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class LipStick1 : MonoBehaviour {
	
	public GameObject[] lips;

	void Awake()
	{
		lips= new GameObject[15];
		for (int i = 1; i < 16; i++) {
						lips [i-1] = GameObject.Find("OrigionLipsStick" + i);
		}

		foreach (GameObject lip in lips) {
			Debug.Log (lip);
				}

		for (int i = 0; i < lips.Length; i++) {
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
