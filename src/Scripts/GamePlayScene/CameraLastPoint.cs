using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay {
    /// <summary>
    /// Has no behaviour of its own; Start is empty.
    /// </summary>
    public class CameraLastPoint : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }
    }
}
