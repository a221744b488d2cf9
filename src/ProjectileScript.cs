using UnityEngine;

public class ProjectileScript : MonoBehaviour {

	public GameObject impactParticle;
	public GameObject projectileParticle;
	public GameObject[] trailParticles;
	[HideInInspector]
	public Vector3 impactNormal; //Used to rotate impactparticle.

	public GameObject dieEnemyRagdoll;

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Outcome depends on the tag of the object struck.
	/// </summary>
	void OnCollisionEnter(Collision hit)
		{	
		if(hit.gameObject.tag == "Untagged")
			{
			MonoBehaviour.print("i am in");
			impactParticle = Instantiate(impactParticle, transform.position, Quaternion.FromToRotation(Vector3.up, impactNormal));

					Destroy(gameObject);

			}

		if(hit.gameObject.tag == "Enemy")
			{
			MonoBehaviour.print("i am in");
			impactParticle = Instantiate(impactParticle, transform.position, Quaternion.FromToRotation(Vector3.up, impactNormal));

				// Retagging first makes a later projectile hitting this enemy take the Untagged
				// branch instead.
				hit.gameObject.tag = "Untagged";
				dieEnemyRagdoll = hit.gameObject.transform.GetChild(0).gameObject;
				hit.gameObject.SetActive(false);
				// Child 0 is the ragdoll; it is detached so it stays visible after its parent is
				// deactivated and destroyed a second later.
				dieEnemyRagdoll.transform.SetParent(null);
				dieEnemyRagdoll.SetActive(true);
				Destroy(hit.gameObject,1f);
					Destroy(gameObject);

			}

		if(hit.gameObject.tag == "President")
		{
			impactParticle = Instantiate(impactParticle, transform.position, Quaternion.FromToRotation(Vector3.up, impactNormal));

			hit.gameObject.GetComponent<Animator> ().Play ("IdleDieStayDown");
			// Retagging stops repeat hits from replaying the death; Lose waits 2 seconds so the
			// animation can play, on Gameplay so that the projectile's destruction can't cancel it.
			hit.gameObject.tag = "Untagged";
			Gameplay.instance.Invoke ("Lose", 2f);
		}

		}
}
