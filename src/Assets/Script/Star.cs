/*
 * Hides this object when something tagged Player enters its trigger.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class Star : MonoBehaviour
    {
        void OnTriggerEnter(Collider col)
        {
            if (col.gameObject.tag == "Player")
            {
                gameObject.SetActive(false);
            }
        }
    }
}
