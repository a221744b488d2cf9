using UnityEngine;

public class CameraMovement : MonoBehaviour {

	public float y;
	public float t;
	// Use this for initialization
	void Start () {
		// Turns to y degrees over t seconds, then ping-pongs back and forth indefinitely.
		iTween.RotateTo(gameObject,iTween.Hash("y",y,"time",t,"easeType",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
