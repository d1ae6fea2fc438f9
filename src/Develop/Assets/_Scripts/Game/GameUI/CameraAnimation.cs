/*
 * Gives other scripts access to a camera's Animator: Awake stores this component in the static
 * instance, and Start caches the Animator that RequireComponent guarantees on the same GameObject.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Core;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Json;

namespace Com.Quavovel.Bowling.GameUI
{
    [RequireComponent(typeof(Animator))]
    public class CameraAnimation : MonoBehaviour
    {
        #region PRIVATE_VARIABLE

        private Animator cameraAnimator;

        #endregion

        public static CameraAnimation instance;
        void Awake()
        {
            instance = this;
        }

        // Use this for initialization
        void Start()
        {
            cameraAnimator = gameObject.GetComponent<Animator>();
        }

        public void PlayFirstCameraAnimation()
        {
        }

        public void DisableCameraAnimator()
        {
        }
    }
}
