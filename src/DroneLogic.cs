/*
 * Handles the drone's mission events through its trigger and collision callbacks. Pickups, matched
 * by object name, set startPointCollected and reveal or drop a child item. Reaching the final
 * point schedules Gameplay's Win after one second. Entering an enemy range or hitting an enemy
 * schedules Lose after one second through Invoke.
 */
using UnityEngine;

public class DroneLogic : MonoBehaviour {

	public static DroneLogic instance;
	public bool startPointCollected;
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other)
	{
		// Each check below is a separate if, so one collider that matched several tags or names
		// would trigger each matching branch.
		if(other.gameObject.tag == "InitialPoint")
		{
			startPointCollected = true;
			Destroy (other.gameObject);
		}

		if (other.gameObject.name == "Briefcase") 
		{
			startPointCollected = true;
			// Each pickup maps to a fixed child index: 0 briefcase, 1 gun case, 2 bomb, 3 CD.
			// Reordering the drone's children changes which item appears.
			gameObject.transform.GetChild (0).gameObject.SetActive (true);
			Destroy (other.gameObject);
		}

		if (other.gameObject.name == "Guncase") 
		{
			startPointCollected = true;
			gameObject.transform.GetChild (1).gameObject.SetActive (true);
			Destroy (other.gameObject);
		}

		if (other.gameObject.name == "BombToPlace") 
		{
			startPointCollected = true;
			// The added Rigidbody lets the bomb child fall. One second later RemoveRigidbody
			// detaches it from the drone, and the placement marker is destroyed at the same
			// moment.
			gameObject.transform.GetChild (2).gameObject.AddComponent<Rigidbody> ();
			Invoke ("RemoveRigidbody", 1f);
			Destroy (other.gameObject, 1f);
		}

		if (other.gameObject.name == "CD") 
		{
			startPointCollected = true;
			gameObject.transform.GetChild (3).gameObject.SetActive (true);
			Destroy (other.gameObject);
		}

		if(other.gameObject.tag == "FinalPoint")
		{
			Invoke ("Win", 1.0f);
		}

		if (other.gameObject.name == "EnemyRange")
		{
			Invoke ("Lose", 1f);
		}


	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Enemy") 
		{
			Invoke ("Lose", 1);
		}
	}

	void Win()
	{
		Gameplay.instance.Win ();
	}

	void Lose()
	{
		Gameplay.instance.Lose ();
	}

	/// <summary>
	/// Only unparents child 2 so it stays where it dropped; the Rigidbody added on placement is
	/// left on it.
	/// </summary>
	void RemoveRigidbody()
	{
		gameObject.transform.GetChild (2).gameObject.transform.SetParent (null);
	}
}
