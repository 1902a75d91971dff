/*
 * Treats its children, in order, as path nodes. Awake collects them. Start spawns the current
 * animal at DINOPOS and hands it the nodes through Movenav. When every child is gone, the parent
 * is destroyed after 3 seconds. In the editor, gizmos draw the path as red lines.
 */
using UnityEngine;

public class CreatPath : MonoBehaviour {

    Transform[] Creatpath;
    System.Collections.Generic.List<Transform> path;

    public Transform DINOPOS;
	// Use this for initialization
	void Awake () {
        path = new System.Collections.Generic.List<Transform>();
        Creatpath = new Transform[transform.childCount];
        // GettingNode
        for (int i = 0; i < transform.childCount; i++)
        {
            Creatpath[i] = transform.GetChild(i).transform;

        }
       


    }

    void Start()
    {

        // This relies on AnimalManager.instance, which is set in that script's Awake. Awake runs
        // before any Start in the scene.
        GameObject current = Instantiate(AnimalManager.instance.ReturnCurrentAnimal(), DINOPOS.position, DINOPOS.rotation);

        current.GetComponent<Movenav>().AssaignPath(Creatpath);
       
    }


    public Transform[] ReturnPath()
    {
        return Creatpath;
    }
	
	// Update is called once per frame
	void Update () {

        if (transform.childCount == 0)
        {
            Destroy(transform.parent.gameObject, 3);
        }

	}
	
	void OnDrawGizmos()
	{
        // The array is rebuilt from the current children here, since gizmos are also drawn in the
        // editor where Awake has not run.
        Creatpath = new Transform[transform.childCount];
        // GettingNode
        for (int i = 0; i < transform.childCount; i++)
        {
            Creatpath[i] = transform.GetChild(i).transform;

        }



		Gizmos.color = Color.red;
		
		for (int i = 0; i < Creatpath.Length; i++)
		{
			
			Vector3 nodePos = Creatpath[i].position;
			
			
			if (i > 0)
			{
				
				Vector3 prev = Creatpath[i - 1].position;
				
				
				Gizmos.DrawLine(prev, nodePos);
			}
		}
	}
}
