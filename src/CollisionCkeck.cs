using UnityEngine;

/// <summary>
/// Holds a CollissionController and a GameObject assigned in the inspector.
/// </summary>
public class CollisionCkeck : MonoBehaviour {
    public CollissionController manref;
    public GameObject male;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerEnter(Collider colider)
    {
        if(colider.tag.Equals("RopArea")){
        
        }
    }


}
