/*
 * Every frame, logs the object's local scale if showCurrentSize is set, and forces that scale to
 * circleSize while makeFullCircle is set.
 */
using UnityEngine;

public class MakeFullCircle : MonoBehaviour
{
    public bool showCurrentSize;
    public bool makeFullCircle;
    public Vector3 circleSize;

    // Update is called once per frame
    void Update()
    {
        if (showCurrentSize)
        {
            Debug.Log(transform.localScale);
        }

        if (makeFullCircle)
        {
            transform.localScale = circleSize;
        }
    }
}
