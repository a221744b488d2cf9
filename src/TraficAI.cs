/*
 * Drives a CharacterController through the children of Points in order, turning toward the current
 * target and switching to the next once within 2 units; non-Human objects also spin four tyer
 * transforms every frame.
 */
using UnityEngine;

public class TraficAI : MonoBehaviour {
	public Transform[] tyer;
	public float Tyer_speed = 200f;

	public GameObject Points;
    public Transform[] wayPoints;     

    public int rotationSpeed;
	public int gravity = 10;

	public bool check;
	public float speed;

	CharacterController cc;

	Vector3 des;

    Transform destination;
	bool canIMove;
    int index;
	public bool Human;

	void Awake ()
    {
		// wayPoints must already have at least childCount slots; Awake fills it before Start reads
		// wayPoints[0].
		for(int a = 0; a < Points.transform.childCount; a++)
		{
			wayPoints[a] = Points.transform.GetChild(a).transform;
		}
	}

	void Start ()
    {        
        canIMove = true;
        index = 0;
		cc = gameObject.GetComponent<CharacterController>();
		destination = wayPoints[index];
	}

	void Update()
	{
		if(canIMove)
		{
			QuickMove(destination);		
		}
		// With 3 waypoints, reaching wayPoints[2] sets index to 3 and leaves the target unchanged;
		// on the next frame, still within 2 units, index resets to 0 and the object heads back to
		// the first point.
		if(Vector3.Distance(transform.position, destination.position) < 2)
		{
            if(index < wayPoints.Length)
			{
                index++;
			}
			else
			{
                index = 0;
			}
            if(index < wayPoints.Length)
			{                
                destination = wayPoints[index];
			}
		}		
		if(!Human)
		{
			tyer[0].transform.Rotate(Tyer_speed, 0, 0);
			tyer[1].transform.Rotate(Tyer_speed, 0, 0);
			tyer[2].transform.Rotate(Tyer_speed, 0, 0);
			tyer[3].transform.Rotate(Tyer_speed, 0, 0);
		}
	}

	void QuickMove(Transform t)
	{
		des = t.position - transform.position;
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(t.position - transform.position), (Time.deltaTime * rotationSpeed));
		des = des.normalized;
		// The downward pull is gravity times deltaTime, applied after normalizing, so it does not
		// build up across frames.
		des.y -= gravity * Time.deltaTime;
		cc.Move(des * Time.deltaTime * speed);
	}
	
	void Rotate_Tyer()
	{
		for (int a = 0;a<tyer.Length;a++ )
		{
			tyer[a].transform.Rotate(200f, 0, 0);
		}
	}
}
