/*
 * Spins the visible ball mesh while the controller's ball is Running and FollowBall is following
 * it, picking the rotation axis from the swing direction. SetSwingSpeed sets the base speed,
 * IncreaseSwingSpeedAfterOilPart scales it when the controller leaves the oil part, and Reset
 * restores the starting rotation and zeroes both speeds.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class PlayerMesh : MonoBehaviour
    {
        /// <summary>
        /// Converts swing speed into degrees of rotation per physics step.
        /// </summary>
        public float rotationSpeedFactor;
        [Range(0.0f, 100.0f)]
        public float swingSpeedDivider;
        [Range(1.0f, 4.0f)]
        public float swingSpeedMultiplier;

        Quaternion startingRotation;

        public int id { get; set; }
        public float swingSpeed { get; set; }
        public float rotationSpeed { get; set; }

        void Awake()
        {
            ClassReferencesGamePlayModel.instance.playerMeshScript = this;
        }

        void Start()
        {
            id = 13;
            // Captured once so that Reset can restore the mesh's local orientation.
            startingRotation = transform.localRotation;
        }

        void FixedUpdate()
        {
            BallUpdate();
        }

        void BallUpdate()
        {
            if (ClassReferencesGamePlayModel.instance.playerControllerScript.ballState == PlayerModel.BallState.Running && FollowBall.instance.canFollow)
            {
                // With transition option 0 or 1, the axis follows the swing direction. Any other
                // option always rolls forward about x.
                if (ClassReferencesGamePlayModel.instance.playerMeshParent.rotationTransitionOption == 0 || ClassReferencesGamePlayModel.instance.playerMeshParent.rotationTransitionOption == 1)
                {
                    if (ClassReferencesGamePlayModel.instance.playerControllerScript.ballSwingDirection == PlayerModel.SwingDirection.Forward)
                    {
                        transform.Rotate(Vector3.right * rotationSpeed * Time.timeScale);
                    }
                    else if (ClassReferencesGamePlayModel.instance.playerControllerScript.ballSwingDirection == PlayerModel.SwingDirection.Left)
                    {
                        transform.Rotate(Vector3.forward * rotationSpeed * Time.timeScale);
                    }
                    else if (ClassReferencesGamePlayModel.instance.playerControllerScript.ballSwingDirection == PlayerModel.SwingDirection.Right)
                    {
                        transform.Rotate(Vector3.back * rotationSpeed * Time.timeScale);
                    }
                }
                else
                {
                    transform.Rotate(Vector3.right * rotationSpeed * Time.timeScale);
                }
            }
        }

        public void SetSwingSpeed(float thisSwingSpeed)
        {
            // For example, a speed of 200 with a divider of 50 gives 4, and a factor of 2 makes
            // that 8 degrees per step.
            swingSpeed = thisSwingSpeed / swingSpeedDivider;
            rotationSpeed = swingSpeed * rotationSpeedFactor;
        }

        public void IncreaseSwingSpeedAfterOilPart()
        {
            // Each call multiplies the speed by 1 to 4; PlayerController calls this once per shot.
            swingSpeed *= swingSpeedMultiplier;
            rotationSpeed = swingSpeed * rotationSpeedFactor;
        }

        public void Reset()
        {
            transform.localRotation = startingRotation;
            float initialSwingSpeed = 0;
            swingSpeed = initialSwingSpeed;
            rotationSpeed = initialSwingSpeed;
        }
    }
}
