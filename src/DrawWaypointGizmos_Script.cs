using UnityEngine;


public class DrawWaypointGizmos_Script : MonoBehaviour
{
    Vector3 lastWayPoint;

    // Use this for initialization
    void Start()
    {
        //set the beginning position to the first waypoint
        lastWayPoint = gameObject.transform.position;
    }
    /// <summary>
    /// Each redraw starts its path at the container, as Start does not run in the editor.
    /// </summary>
    void OnDrawGizmos()
    {
        lastWayPoint = gameObject.transform.position;

        //set all the Gizmos in the container. Taking every child and setting the Gizmos. 
        foreach (Transform t in gameObject.GetComponentsInChildren(typeof(Transform)))
        {
            // The container's own transform comes first in the list, so it gets a sphere as well.
            Gizmos.DrawSphere(t.position, 0.2f);
            Gizmos.color = Color.yellow;
            Gizmos.DrawLine(lastWayPoint, t.position);
            lastWayPoint = t.position;
        }

    }
}
