using UnityEngine;

public class PathManager : MonoBehaviour {
    private CreatPath[] paths;

    public static PathManager instance;
	// Use this for initialization
	void Awake () {
        instance = this;
        paths = new CreatPath[transform.childCount];
        for(int i = 0; i< transform.childCount; i++) {
            // Children lacking a CreatPath leave a null entry; array order follows hierarchy
            // order.
            paths[i] = transform.GetChild(i).GetComponent<CreatPath>();
        }
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
