using UnityEngine;

// The root of the "UI/NotEnoughCD" pop-up: its NotEnoughCoinsAndDimondManager, on the child, closes the pop-up by
// destroying this object; the instance lets other screens close it too.
public class NotEnoughCD : MonoBehaviour
{
    public static NotEnoughCD instance;

    void Awake()
    {
        instance = this;
    }
}
