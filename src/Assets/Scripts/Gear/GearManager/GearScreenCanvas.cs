using UnityEngine;

public class GearScreenCanvas : MonoBehaviour
{
    /// <summary>
    /// Holds whichever instance ran Awake last, and is null until one has awoken.
    /// </summary>
    public static GearScreenCanvas instance;
    void Awake()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
