/*
 * Each frame this moves the object up to 0.54 units toward the current path point in the
 * horizontal plane, keeping its height, while facing the "TargetObject". Touching a "pathCam"
 * trigger moves on to the next point unless isleft is set. Start needs the CreateAndDrawPath list,
 * which is filled in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class FollowPath : MonoBehaviour
{
    public  bool isleft;
    public List<Transform> path;
    int pathpoint;
    public CreateAndDrawPath getpath;
    Transform target;
    void  Start()
    {
        target = GameObject.FindGameObjectWithTag("TargetObject").transform;
        pathpoint = 0;
        path = getpath.ReturnPath();
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(path[pathpoint].position.x, transform.position.y, path[pathpoint].position.z), 0.54f);
        transform.LookAt(target);
    }

    public void AddpathPoints()
    {
        // The index wraps around. With 3 points it goes 0, 1, 2, then back to 0.
        if (pathpoint < (path.Count-1))
        {
            pathpoint++;
        }
        else
        {
            pathpoint=0;
        }
    }

    void OnTriggerEnter(Collider colider)
    {
        if (colider.tag.Equals("pathCam") && !isleft)
        {

            AddpathPoints();
           
        }
    }
}
