/*
 * Once BusGate reports the bus parked, each frame this plays the "walk" trigger. It then moves the
 * object at most 0.05 units toward the gate in the horizontal plane, keeping its own height, and
 * turns it to face the gate.
 */
using UnityEngine;

public class AnimalController : MonoBehaviour {
    public int cash;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(BusGate.instance.isbusparked)
        {
           GetComponent<Animator>().SetTrigger("walk");
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(BusGate.instance.returnTarget().position.x, transform.position.y, BusGate.instance.returnTarget().position.z), 0.05f);
            transform.LookAt(BusGate.instance.returnTarget());
        }

    }

}
