/*
 * Unity component that only exposes its latest instance through a static field.
 */
namespace Com.Quavovel.Bowling.AIEngine
{
    using UnityEngine;

    public class AIEngineDataRecorder : MonoBehaviour
    {
        public static AIEngineDataRecorder instance;
        private void Awake()
        {
            instance = this;
        }
    }
}
