/*
 * Walks a passenger toward the nearer of two bus doors, then parents it to the bus and hides it.
 * Once active again, it vanishes when its gender's drop flag is set, or else idles for
 * disappearAfter seconds, sets destReached, and hides. Start fills missing references by tag and
 * name and picks the door, so busDoor needs at least two slots before Start runs.
 */
using UnityEngine;

public class PassengerScript : MonoBehaviour {

	public GameObject bus;
	public Transform[] busDoor;
	public int moveToward;
	public float speedMoving;

    public bool inBus;
    public bool destReached;
    public float disappearAfter;
    public float stopDistance;

    public enum gender
    {
        Male,
        Female
    };

    public gender Gender;
    float time;
    // Use this for initialization
    void Start () {
        if (bus == null)
        {
            bus = GameObject.FindGameObjectWithTag("Player");
        }
        if (busDoor[0] == null)
        {
            busDoor[0] = GameObject.Find("Door1").transform;
        }
        if (busDoor[1] == null)
        {
            busDoor[1] = GameObject.Find("Door2").transform;
        }
        // Picks the closer door: distances 4 and 6 choose door 0, and a tie chooses door 1.
        if(Vector3.Distance(this.transform.position,busDoor[0].position)<Vector3.Distance(this.transform.position,busDoor[1].position))
        {
            moveToward = 0;
        }
        else
        {
            moveToward = 1;
        }
    }
	
	// Update is called once per frame
	void Update () {

        // Walks until within 2 units of the chosen door; inBus keeps a boarded passenger from
        // walking again.
        if (Vector3.Distance(transform.position,busDoor[moveToward].position)>2.0f && inBus==false)
        {
            transform.position = Vector3.MoveTowards(transform.position, busDoor[moveToward].position, Time.deltaTime * speedMoving);
            if (Gender == gender.Female)
            {
                GetComponent<Animation>().Play("walk");
            }
            else
            {
                GetComponent<Animation>().Play("maleWalk");
            }
            transform.LookAt(busDoor[moveToward]);
            // Zeroes the bus's x and z velocity on every walking frame, holding it in place while
            // keeping its vertical speed.
            Vector3 v = bus.GetComponent<Rigidbody>().velocity;
            v.z = 0;
            v.x = 0;
            bus.GetComponent<Rigidbody>().velocity = v;
            
        }
        else if(Vector3.Distance(transform.position,busDoor[moveToward].position) <=2.0f && inBus == false)
        {
            inBus = true;
            transform.parent = bus.transform;
            // Update does not run while the object is inactive, so the branches below run only
            // after it is activated again with inBus still true.
            gameObject.SetActive(false);
            
        }else if(Gender == gender.Female ? Femalecollision.DropPassenger : MaleCollision.DropPassenger)
        {

            if (Gender == gender.Female)
            {
                GetComponent<Animation>().Play("walk");
                gameObject.SetActive(false);
            }
            else
            {
                GetComponent<Animation>().Play("maleWalk");
                gameObject.SetActive(false);
            }
        }
        else
        {
            // With disappearAfter at 3, the passenger idles for about 3 seconds of frames and is
            // then hidden.
            if (disappearAfter > time)
            {
                time = time + Time.deltaTime;

                if (Gender == gender.Female)
                {
                    GetComponent<Animation>().Play("idle");
                }
                else
                {
                    GetComponent<Animation>().Play("maleIdle");
                }
                destReached = true;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
	}
}
