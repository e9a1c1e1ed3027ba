using UnityEngine;

public class ShowDialog : MonoBehaviour 
{

	GameObject[] lips;
	// Use this for initialization
	void Awake () 
	{
		lips = new GameObject[15];
		for(int i = 1; i<16; i++)
		{
			lips[i-1] = GameObject.Find("OrigionLipsStick"+i);
		}
		for(int i = 0; i<lips.Length; i++)
		{
			Debug.Log(lips[i]);
		}
	}
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnMouseDown()
	{
		Debug.Log("down");
		iTween.MoveTo(GameObject.Find("LipStickStore"), iTween.Hash("x",5.3f,"Time",2));
	}
}
