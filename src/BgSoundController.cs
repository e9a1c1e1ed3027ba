/*
 * Keeps one instance alive across scene loads. The first instance registers itself and persists,
 * and any later copy destroys its own object in Awake.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour {
	private static BgSoundController instance=null;
	public static BgSoundController Instance{
		get{ return instance;}
	}
	void Awake(){
		if (instance !=null && instance !=this){
			// The return skips DontDestroyOnLoad, so a duplicate is never kept alive.
			Destroy(this.gameObject);
			return;
		} else {
			instance =this;
		}
		DontDestroyOnLoad (this.gameObject);
	}
}
