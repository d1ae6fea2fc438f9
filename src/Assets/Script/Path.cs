/*
 * Draws the path formed by this object's child transforms as editor gizmos: a line from each child
 * to the next in hierarchy order, with a small wire sphere at every point after the first.
 */
using UnityEngine;
using System.Collections.Generic;

public class Path : MonoBehaviour
{
    List<Transform> path;
    public Color rayColor = Color.white;

    void OnDrawGizmos()
    {
        Gizmos.color = rayColor;
        // GetComponentsInChildren includes this object's own transform, which is filtered out
        // below; the list is rebuilt on every gizmo draw.
        Transform[] theArray = GetComponentsInChildren<Transform>();
        path = new List<Transform>();

        foreach (Transform objects in theArray)
        {
            if (objects != this.transform)
            {
                path.Add(objects);
            }
        }

        for (int i = 0; i < path.Count; i++)
        {
            Vector3 currentData = path[i].position;
            if (i > 0)
            {
                Vector3 previousData = path[i - 1].position;

                Gizmos.DrawLine(previousData, currentData);
                Gizmos.DrawWireSphere(currentData, 0.2f);
            }
        }
    }
}
