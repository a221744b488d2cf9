using UnityEngine;

public class GODestroy : MonoBehaviour {

	public float Time;
	// Use this for initialization
	void Start () {
		GODestroyF(Time);
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Removes this object after time seconds; Start passes the inspector value.
	/// </summary>
	public void GODestroyF(float time)
	{
		Destroy(gameObject,time);
	}

}
