/*
 * Holds the tuning values and shared state that CameraController reads and writes: anchor
 * transforms, follow offsets, speeds, zoom targets and the flags that gate following and zooming.
 * The Range attributes only bound the inspector sliders, and code can still assign other values.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class CameraModel : MonoBehaviour
    {
        public Transform cameraLastRef;

        public Transform cameraTransformForUser;

        public Transform cameraTransformForOpponentRightHand;
        public Transform cameraTransformForOpponentLeftHand;

        public Vector3 offsetCameraFollow;
        public Vector3 offsetCameraFollowOpponentRightHand;
        public Vector3 offsetCameraFollowOpponentLeftHand;

        /// <summary>
        /// Allowed down to -10 in the inspector; a distance can never fall below a negative value,
        /// so such a setting keeps the user follow chasing.
        /// </summary>
        [Range(-10, 20)]
        public float cameraFollowUptoLast;

        [Range(0, 10)]
        public float moveSpeed;

        [Range(0, 10)]
        public float speedForSetPosition;

        [Range(1, 10)]
        public float cameraMoveSpeed;

        [Range(1, 10)]
        public float moveBackSpeed;

        [Range(1, 3)]
        public float maxMove;

        [Range(-2, 1)]
        public float minMove;

        [Range(0, 15)]
        public float zoomSpeed;

        public float zoomInCameraToSetAngleInY;
        public float zoomInCameraToSetAngleInZ;

        protected bool zoomIn;
        protected bool zoomOut;

        /// <summary>
        /// Overshoot added beyond each zoom target so the easing can cross the stop test.
        /// </summary>
        public float zoomOffset = 0.05f;

        /// <summary>
        /// Recorded twice by SetStartingAttributes, the second time after the hand shift. The
        /// reset, zoom-out and move-back steps read it.
        /// </summary>
        public Vector3 cameraStartingPosition
        {
            get;
            set;
        }

        public Quaternion cameraStartingRotation
        {
            get;
            set;
        }

        public Vector3 cameraTargetPosition
        {
            get;
            set;
        }

        public Vector3 targetPosition
        {
            get;
            set;
        }

        protected bool canMoveAtAvatarAnimation
        {
            get;
            set;
        }

        public bool canFollowCamera
        {
            get;
            set;
        }

        public float defaultSpeed
        {
            get;
            set;
        }

        public float cameraDistance
        {
            get;
            set;
        }

        public Transform tagetAvatarPosition
        {
            get;
            set;
        }

        public float zoomOutCameraAngleInZ
        {
            get;
            set;
        }

        /// <summary>
        /// Starts at 1, and the controller's avatar fade step keeps it near the 0 to 1 range.
        /// </summary>
        protected float avaterfadeOutSpeed = 1;
    }
}
