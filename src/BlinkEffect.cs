/*
 * Makes a tk2d sprite blink forever by switching it between fully transparent and fully opaque,
 * with each phase lasting a random 0–1 seconds.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour {
	private float time;
	void Start () {
		StartCoroutine(blinkEffect());
	}
	
	void Update () {
	
	}
	
	IEnumerator blinkEffect(){
		GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		time = Random.Range (0.0f, 1.0f);
		yield return new WaitForSeconds(time);
		GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		time = Random.Range (0.0f, 1.0f);
		yield return new WaitForSeconds(time);
		// Starting a fresh coroutine repeats the cycle, so blinking goes on until the object is
		// deactivated or destroyed.
		StartCoroutine(blinkEffect());
	}
}
