using UnityEngine;

public class Destroy5 : MonoBehaviour {
    public float delay;
	// Use this for initialization
	void Start () {
        // Destroys the object delay seconds after Start. A delay of 0 destroys it at the end of
        // that frame.
        Destroy(gameObject, delay);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
