/// -------------------------------------------------------------------------
/// CoroutinerInstance - Handles every Coroutiner instance, Destroys object once the coroutine has finished
using System.Collections;
using UnityEngine;

/// <summary>
/// Class that lives as long as the Coroutine is running
/// -------------------------------------------------------------------------
/// </summary>
public class CoroutinerInstance : MonoBehaviour
{

    // Automatically called when added to the Object
    void Awake()
    {
        // CoroutiNers should persist through levels since we might need to communicate across scenes
        DontDestroyOnLoad(this);
    }

    public Coroutine ProcessWork(IEnumerator iterationResult)
    {

        // The returned Coroutine is the wrapper, so yielding on it waits until the work has
        // finished.
        return StartCoroutine(DestroyWhenComplete(iterationResult));
    }

    /// <summary>
    /// The host is destroyed only after the nested work completes. Work that never ends keeps the
    /// object alive across scene loads.
    /// </summary>
    public IEnumerator DestroyWhenComplete(IEnumerator iterationResult)
    {
        // CoroutiNer has started -- yield on the work
        yield return StartCoroutine(iterationResult);

        // CoroutiNer work complete - destroy it.
        Destroy(gameObject);
    }
}
