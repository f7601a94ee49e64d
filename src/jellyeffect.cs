/*
 * On start, runs an elastic ping-pong iTween toward x 0.9, y 1 over 0.3 s. The tween names
 * scaleeffect on this object as its oncomplete callback, and scaleeffect runs a second ping-pong
 * toward x 1, y 0.9 over 0.8 s.
 */
using UnityEngine;

public class jellyeffect : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.9f, "y", 1.0f, "time", 0.3f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong, "oncomplete", "scaleeffect", "oncompletetarget", this.gameObject));
    }

    void scaleeffect()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1f, "y", 0.9f, "time", 0.8f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
    }

    // Update is called once per frame
    void Update()
    {
    }
}
