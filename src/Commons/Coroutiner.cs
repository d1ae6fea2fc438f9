using System.Collections;
using UnityEngine;

/// <summary>
/// Class that lives as long as the Coroutine is running
/// -------------------------------------------------------------------------
/// </summary>
public class Coroutiner
{

    // Static calling class access - no need for monoBHaviour inheritance
    public static Coroutine StartCoroutine(IEnumerator iterationResult)
    {
        // Each call creates its own host object, which CoroutinerInstance destroys when the work
        // ends.
        GameObject aGameObject = new GameObject("Coroutiner");
        CoroutinerInstance aCoroutinerInstance = aGameObject.AddComponent(typeof(CoroutinerInstance)) as CoroutinerInstance;

        return aCoroutinerInstance.ProcessWork(iterationResult);
    }
}
