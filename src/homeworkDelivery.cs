using UnityEngine;
using DG.Tweening;

/// <summary>
/// Start and Update have no body, and the component holds no state.
/// </summary>
public class homeworkDelivery : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	}
}
