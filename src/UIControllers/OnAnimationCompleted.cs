/*
 * Public method that destroys the GameObject carrying this component.
 */
using UnityEngine;

public class OnAnimationCompleted : MonoBehaviour
{
    //Starter pack
    public void OnPurchaseAnimationCompleted()
    {
        Destroy(gameObject.transform.gameObject);

    }
}
