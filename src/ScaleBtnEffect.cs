/*
 * Pulses a button between its normal scale and 1.1 in half-second elastic ping-pong loops.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour {
	void Start () {
		iTween.ScaleTo(gameObject, iTween.Hash("x",1.1f ,"y",1.1f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));
	}
}
