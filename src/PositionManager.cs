using UnityEngine;

public class PositionManager : MonoBehaviour {
    public Transform player;
	// Use this for initialization
	void Awake () {
        // Integer max is exclusive, so i is 0..childCount-1; with no children, GetChild throws.
        int i = Random.Range(0, transform.childCount);
        Debug.Log("position type" + i);
        player.position = transform.GetChild(i).position;
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
