/*
 * Holds rotation settings and a coroutine that waits half a second, tweens the object's rotation
 * on a named axis, and removes this component after the given time. The static isSlideEffectDone
 * flag is cleared when a slide starts and set again by iTween's onComplete callback, rotateDone.
 */
using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {
	
	private float angle;
	private float time;
	private float speed;
	private string axis;
	
	/// <summary>
	/// Shared by all instances; true means no slide is running.
	/// </summary>
	public static bool isSlideEffectDone=true;
	public SlideEffect(float angle,float time, float speed, string axis){
		this.angle=angle;
		this.time=time;
		this.axis=axis;
		this.speed=speed;
	}
	
	// Use this for initialization
	void Start () {	}
	IEnumerator slideEffect(float angle,float time, float speed, string axis){
		
		isSlideEffectDone = false;
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(this.gameObject, iTween.Hash(axis, angle, "time", time,"speed",speed, "onComplete","rotateDone","onCompleteTarget",gameObject));
		yield return new WaitForSeconds(time);
		Destroy(this.gameObject.GetComponent<SlideEffect>());
	}
	
	public static void rotateDone(){
		isSlideEffectDone=true;
	}
	
	~SlideEffect(){
		angle=0;
		speed=0;
		time=0;
		axis=null;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
