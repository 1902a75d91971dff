/*
 * Collects its children in order into a list in Awake. ReturnPath hands that same list out. The
 * gizmos read the children live and draw green lines between neighbours.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateAndDrawPath : MonoBehaviour
{
    public List<Transform> path;
    void Awake()
    {
        path = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            path.Add(transform.GetChild(i));
        }
    }

    void Update()
    {

    }

    void OnDrawGizmos()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Gizmos.color = Color.green;
            if (i > 0)
            {
                Gizmos.DrawLine(transform.GetChild(i - 1).position, transform.GetChild(i).position);
            }
        }
    }

    public List<Transform> ReturnPath()
    {
        return path;
    }
}
