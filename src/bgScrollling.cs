/*
 * Scrolls a background texture horizontally by animating the shared material's offset, and
 * restores the saved offset when disabled. It also starts two named particle systems drawn at
 * sorting order 50.
 */
using UnityEngine;

public class bgScrollling : MonoBehaviour {

	public float speed;
	
	void Start () {
		
		// Saves the offset because changes to sharedMaterial affect every renderer using that
		// material, and OnDisable puts it back.
		savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset ("_MainTex");
		
		GameObject.Find ("collision").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder=50;
		
		GameObject.Find ("collision").GetComponent<ParticleSystem>().Play ();
		
		GameObject.Find ("partical1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder=50;
		
		GameObject.Find ("partical1").GetComponent<ParticleSystem>().Play ();
		
	}
	Vector2 savedOffset;
		
	
	void Update () {
		
		// Wraps the offset into 0–1; for example, speed 0.1 at 12 seconds gives 1.2, which wraps
		// to 0.2.
		float x = Mathf.Repeat (Time.time * speed, 1);
		
		Debug.Log ("X1 :"+x);
		
		Vector2 moveAmount = new Vector2(x,0);
		
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", moveAmount);
	}
	
	void OnDisable () {
		
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);
		
	}
}
