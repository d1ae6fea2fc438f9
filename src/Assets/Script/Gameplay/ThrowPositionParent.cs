/*
 * Tilts the throw position around X between minimumRotationInX and maximumRotationInX to aim the
 * throw, and triggers the throw when a forward swing ends. MoveForward and MoveBackWard step the
 * pitch by rotateSpeed when called. CompleteCurve raises a flag, and Update then calls
 * MoveForwardForThrow each frame until the pitch reaches the minimum and ThrowBall is called once.
 * ResetThrowPositionParent restores the rotation captured in Start.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class ThrowPositionParent : MonoBehaviour
    {
        public static ThrowPositionParent instance;

        [Range(1f, 10f)]
        public float rotateSpeed;

        [Range(1f, 10f)]
        public float throwRotationSpeed;

        [Range(5f, 100f)]
        public float minimumRotationInX;

        [Range(5f, 100f)]
        public float maximumRotationInX;

        [Range(1f, 5f)]
        public float offsetRotationInX;

        bool throwBall { get; set; }
        Vector3 newAngles { get; set; }

        public Vector3 startingRotation;
        Quaternion defaultRotation { get; set; }

        // Use this for initialization
        void Start()
        {
            instance = this;
            transform.eulerAngles = startingRotation;
            defaultRotation = transform.rotation;
        }

        public void MoveForward()
        {
            Vector3 currentRotation = transform.eulerAngles;

            if (currentRotation.x > minimumRotationInX)
            {
                newAngles = new Vector3(Mathf.Max(transform.eulerAngles.x - rotateSpeed, minimumRotationInX), transform.eulerAngles.y, transform.eulerAngles.z);
                // Vector3.Lerp clamps its t to 0..1, and rotateSpeed is at least 1 in the
                // inspector, so the pitch jumps fully to newAngles each call.
                transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, newAngles, rotateSpeed);
            }
            else
            {
                // At the minimum pitch, a pending throw is cleared first and then fired, so
                // ThrowBall runs once per CompleteCurve.
                if (throwBall)
                {
                    throwBall = false;
                    OnCurveCompleted();
                }
            }
        }

        public void MoveBackWard()
        {
            Vector3 currentRotation = transform.eulerAngles;

            if (currentRotation.x < maximumRotationInX)
            {
                // Unlike MoveForward, the step upward is not clamped, so the pitch can pass
                // maximumRotationInX by up to one step.
                newAngles = new Vector3(transform.eulerAngles.x + rotateSpeed, transform.eulerAngles.y, transform.eulerAngles.z);
                transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, newAngles, rotateSpeed);
            }
        }

        public void MoveForwardForThrow()
        {
            Vector3 currentRotation = transform.eulerAngles;

            if (currentRotation.x > minimumRotationInX)
            {
                newAngles = new Vector3(Mathf.Max(transform.eulerAngles.x - throwRotationSpeed, minimumRotationInX), transform.eulerAngles.y, transform.eulerAngles.z);
                transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, newAngles, rotateSpeed * throwRotationSpeed);
            }
            // Also checks the target just set, so the throw fires in the same frame the minimum is
            // reached. With a minimum of 10, a pitch of 14 and a speed of 5, the target is max(9,
            // 10) = 10, so it fires at once.
            if (currentRotation.x <= minimumRotationInX || newAngles.x <= minimumRotationInX)
            {
                if (throwBall)
                {
                    throwBall = false;
                    OnCurveCompleted();
                }
            }
        }

        public void CompleteCurve()
        {
            throwBall = true;
        }

        void Update()
        {
            // Runs MoveForwardForThrow every frame only after CompleteCurve, until the throw
            // fires.
            if (throwBall)
            {
                MoveForwardForThrow();
            }
        }

        void OnCurveCompleted()
        {
            ClassReferencesGamePlayModel.instance.playerControllerScript.ThrowBall();
        }

        public void ResetThrowPositionParent()
        {
            transform.rotation = defaultRotation;
        }
    }
}
