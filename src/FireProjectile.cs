using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Red crosshair over destructible, enemy or tank targets; Fire launches the selected projectile
/// toward the last crosshair hit.
/// </summary>
public class FireProjectile : MonoBehaviour {

	RaycastHit hit;

	public GameObject[] projectiles;
	public Transform spawnPosition;

	[HideInInspector]
	public int currentProjectile;

	float firerate;

	public GameObject crossHair;
	GameObject fireToDestroy;

	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {

		// Casts from the crosshair's screen position each physics step; the stored hit is what
		// Fire aims at.
		if(Physics.Raycast(Camera.main.ScreenPointToRay(crossHair.transform.position),out hit,10000))
		{
			if(hit.collider.tag == "Destructible" || hit.collider.tag == "Enemy" || hit.collider.tag == "Tank")
			crossHair.GetComponent<Image>().color = new Color32(255,0,0,255);
			else
				crossHair.GetComponent<Image>().color = new Color32(255,255,255,255);
		Debug.DrawRay(Camera.main.ScreenPointToRay(Input.mousePosition).origin, Camera.main.ScreenPointToRay(Input.mousePosition).direction*1000, Color.yellow);
		}
		else
			crossHair.GetComponent<Image>().color = new Color32(255,255,255,255);

	}

	public void Fire()
	{

		GameObject go = Instantiate(projectiles[currentProjectile],spawnPosition.position,Quaternion.identity);

		// If the latest ray hit nothing, hit.point still holds the previous successful hit.
		go.transform.LookAt(hit.point);
		go.GetComponent<Rigidbody>().AddForce(go.transform.forward * 10000);
		Destroy(go,3f);
	}

}
