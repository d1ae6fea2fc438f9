/*
 * Forces a full garbage collection every ten seconds while the component runs.
 */
using System.Collections;

using UnityEngine;

public class GarbageCollector : MonoBehaviour
{
	private int frameRateCounter { get; set; }

	private IEnumerator Start()
	{
		while (true)
		{
			System.GC.Collect();
			yield return new WaitForSeconds(10f);
		}
	}
}
