/*
 * In each LateUpdate, the child is shown while this transform's world y lies strictly between
 * scrollMinBar and scrollMaxBar, and hidden when y is outside that range.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollElementOptimizer : MonoBehaviour
{
    public bool showPosition = false;
    public GameObject childObject;
    public float scrollMinBar = -7f;
    public float scrollMaxBar = 6f;

    private void LateUpdate()
    {

        if (transform.position.y > scrollMinBar && transform.position.y < scrollMaxBar)
        {

            if (!childObject.activeSelf)
            {
                childObject.SetActive(true);
            }
        }
        else if (transform.position.y < scrollMinBar || transform.position.y > scrollMaxBar)
        {
            if (childObject.activeSelf)
            {
                childObject.SetActive(false);
            }
        }

        if (showPosition)
        {
            Debug.Log(transform.position.y);
        }
    }
}
