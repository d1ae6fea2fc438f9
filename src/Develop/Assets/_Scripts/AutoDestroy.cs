/*
 * Destroys its own GameObject destroyAfterInSeconds after Start, using a coroutine, then forces a
 * full garbage collection.
 */
using UnityEngine;
using System.Collections;

public class AutoDestroy : MonoBehaviour
{
    public float destroyAfterInSeconds;

    void Start()
    {
        StartCoroutine(WaitAndDestroy());
    }

    IEnumerator WaitAndDestroy()
    {
		yield return new WaitForSeconds(destroyAfterInSeconds);
		Destroy(this.gameObject);
		System.GC.Collect();

    }
}
