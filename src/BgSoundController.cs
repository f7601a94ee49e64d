/*
 * Keeps one background-sound object alive across scene loads. The first instance registers itself
 * statically, and any later duplicate destroys its own GameObject.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour {
	
	static BgSoundController instance = null;
	
	public static BgSoundController Instance {
		get{
			return instance;
		}
	}
	
	void Awake () {
		if(instance != null && instance != this)	 {
			Destroy (this.gameObject);
			return;
		}else{
			instance = this;
		}
		DontDestroyOnLoad(gameObject);
	}
}
