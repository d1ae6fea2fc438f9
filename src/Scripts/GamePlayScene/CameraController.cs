/*
 * Drives the gameplay camera through a turn: it places the camera behind whichever player is
 * throwing, tracks the avatar while the ball is being set, follows the thrown ball, and steps a
 * zoom in for aiming and back out. Start waits for MyStats before recording the starting pose,
 * which SetCameraPosition and the zoom and move-back steps reuse. Update picks between avatar
 * tracking and ball follow from the game state and the canFollowCamera flag. MoveCamera sets that
 * flag, and ResetCamera or the opponent follow clears it. LateUpdate runs the zoom steps in one
 * control type only, in the direction that ZoomInCameraToSetAngle or ZoomOutCameraToSetAngle last
 * chose.
 */
using Com.Quavovel.Bowling.GameUI;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class CameraController : CameraModel
    {
        /// <summary>
        /// Set in Awake to the latest instance that woke, so other scripts reach the camera through
        /// it.
        /// </summary>
        public static CameraController instance;
        public float targetFovForZoom;
        /// <summary>
        /// Used directly as the Lerp fraction each frame, not scaled by frame time: 0.1 closes a
        /// tenth of the remaining field-of-view gap per frame.
        /// </summary>
        public float targetFovForZoomSpeed;
        /// <summary>
        /// World z at which the opponent follow stops and clears canFollowCamera.
        /// </summary>
        public float cameraStopAtDistaceForOpponent;
        /// <summary>
        /// Overwritten on each opponent follow frame with the offset for the rival's hand.
        /// </summary>
        public Vector3 offsetCameraFollowForOpponent;

        private void Awake()
        {
            instance = this;
        }

        // Use this for initialization
        void Start()
        {
            StartCoroutine(WaitForGameplayScene());
        }

        /// <summary>
        /// Polls every 0.1 seconds until MyStats.instance exists, because SetStartingAttributes
        /// reads the player's hand from it. It then needs an active object named CamRef in the
        /// scene, which becomes the end point of the user follow.
        /// </summary>
        IEnumerator WaitForGameplayScene()
        {
            while (!MyStats.instance)
            {
                yield return new WaitForSeconds(0.1f);
            }

            cameraLastRef = GameObject.Find("CamRef").transform;

            // Keeps the inspector speed so MoveCameraWithAvatarAnimation can restore it after
            // MoveCamera replaces moveSpeed.
            defaultSpeed = moveSpeed;

            SetStartingAttributes();
        }

        /// <summary>
        /// Captures the scene pose first so its y and z survive, then moves x beside the avatar
        /// according to the hand and takes the user anchor's rotation. With
        /// offsetForAvatarPositionInX at 0.5, a left hand puts x at 1.5 and a right hand at 0.5.
        /// The shifted pose is saved again, so later resets return to it rather than to the scene
        /// pose.
        /// </summary>
        public void SetStartingAttributes()
        {
            cameraStartingPosition = transform.position;
            cameraStartingRotation = transform.localRotation;

            if (MyStats.instance.currentUsingHand == PlayerStats.HandType.Left)
            {
                transform.position = new Vector3(1 + ClassReferencesGamePlayModel.instance.gameControllerScript.offsetForAvatarPositionInX, cameraStartingPosition.y, cameraStartingPosition.z);
            }
            else if (MyStats.instance.currentUsingHand == PlayerStats.HandType.Right)
            {
                transform.position = new Vector3(1 - ClassReferencesGamePlayModel.instance.gameControllerScript.offsetForAvatarPositionInX, cameraStartingPosition.y, cameraStartingPosition.z);
            }

            transform.rotation = cameraTransformForUser.rotation;

            zoomOutCameraAngleInZ = cameraStartingPosition.z;

            SaveStartingAttributes();
        }

        void SaveStartingAttributes()
        {
            cameraStartingPosition = transform.position;
            cameraStartingRotation = transform.localRotation;
        }

        /// <summary>
        /// Re-applies the pose for whoever throws next. User 1 gets the same hand-based x as at
        /// start, with the saved y and z. User 2 snaps to the anchor for the rival's hand, and if
        /// the hand matches neither case the position stays as it was. Outside single player, the
        /// matching turn effect plays when the UI script exists.
        /// </summary>
        public void SetCameraPosition()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                if (MyStats.instance.currentUsingHand == PlayerStats.HandType.Left)
                {
                    transform.position = new Vector3(1 + ClassReferencesGamePlayModel.instance.gameControllerScript.offsetForAvatarPositionInX, cameraStartingPosition.y, cameraStartingPosition.z);
                }
                else if (MyStats.instance.currentUsingHand == PlayerStats.HandType.Right)
                {
                    transform.position = new Vector3(1 - ClassReferencesGamePlayModel.instance.gameControllerScript.offsetForAvatarPositionInX, cameraStartingPosition.y, cameraStartingPosition.z);
                }

                transform.rotation = cameraTransformForUser.rotation;

                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
                {
                    if (ClassReferencesUIModel.instance.gamePlayUIScript)
                    {
                        ClassReferencesUIModel.instance.gamePlayUIScript.PlayerTurnEffect();
                    }
                }
            }
            else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Right)
                {
                    transform.position = cameraTransformForOpponentRightHand.position;
                    transform.rotation = cameraTransformForOpponentRightHand.rotation;
                }
                else if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Left)
                {
                    transform.position = cameraTransformForOpponentLeftHand.position;
                    transform.rotation = cameraTransformForOpponentLeftHand.rotation;
                }

                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
                {
                    if (ClassReferencesUIModel.instance.gamePlayUIScript)
                    {
                        ClassReferencesUIModel.instance.gamePlayUIScript.OpponentTurnEffect();
                    }
                }
            }
        }

        /// <summary>
        /// Starts the ball follow at the given speed, and Update calls CameraFollow from then on
        /// while canFollowCamera stays set.
        /// </summary>
        public void MoveCamera(float thisSpeed)
        {
            moveSpeed = thisSpeed;

            transform.localRotation = transform.localRotation;

            canMoveAtAvatarAnimation = false;

            canFollowCamera = true;
        }

        /// <summary>
        /// In the tutorial, user 1's reset reports three frames done when frame_User_1 is 2, and
        /// reports a plain camera reset otherwise.
        /// </summary>
        public void ResetCamera()
        {
            Debug.Log("ResetCamera");

            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && GameManager.CreateFactory().isFTUE && ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1 == 2)
            {
                FTUEController.instance.OnThreeFramesCompleted();
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && GameManager.CreateFactory().isFTUE)
            {
                FTUEController.instance.OnCameraReset();
            }

            // Cleared before the pose is set so that the follow in Update does not pull the camera
            // away from that pose on the next frame.
            canFollowCamera = false;

            SetCameraPosition();

            CameraShake.instance.StopTilt();

            // Camera.main is null when no enabled camera is tagged MainCamera, so the check comes
            // before the field of view is restored to 60 degrees.
            if (Camera.main)
                Camera.main.fieldOfView = 60;
        }

        /// <summary>
        /// While the game runs, ball setting takes priority: the camera tracks the avatar, and the
        /// ball follow waits until userCanSetBall turns off. After game over, the follow keeps
        /// going until its flag is cleared.
        /// </summary>
        private void Update()
        {
            if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
            {
                if (ClassReferencesUIModel.instance.inputManagerScript.userCanSetBall)
                {
                    MoveCameraWithAvatarToSetPosition();
                }
                else
                {
                    if (canFollowCamera)
                    {
                        CameraFollow();
                    }
                }
            }

            else if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameOver)
            {
                if (canFollowCamera)
                {
                    CameraFollow();
                }
            }
        }

        /// <summary>
        /// Only user 1's camera tracks the avatar. It eases x toward the avatar's x at
        /// speedForSetPosition per second and keeps y and z.
        /// </summary>
        void MoveCameraWithAvatarToSetPosition()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                targetPosition = new Vector3(ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatar.transform.position.x, transform.position.y, transform.position.z);

                transform.position = Vector3.Lerp(transform.position, targetPosition, speedForSetPosition * Time.deltaTime);
            }
        }

        /// <summary>
        /// Eases y, z and rotation back to the starting pose at moveBackSpeed while keeping x, and
        /// widens the field of view toward 80 at cameraMoveSpeed.
        /// </summary>
        void MoveCameraBackFromEyePosition()
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, cameraStartingPosition.y, cameraStartingPosition.z), Time.deltaTime * moveBackSpeed);
            transform.rotation = Quaternion.Lerp(transform.rotation, cameraStartingRotation, Time.deltaTime * moveBackSpeed);

            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 80, Time.deltaTime * cameraMoveSpeed);
        }

        public void MoveCameraWithAvatarAnimation()
        {
            moveSpeed = defaultSpeed;

            canMoveAtAvatarAnimation = true;
        }

        /// <summary>
        /// Follows only while FollowBall also allows it; the flag checked in Update is not enough
        /// on its own.
        /// </summary>
        void CameraFollow()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 && FollowBall.instance.canFollow)
            {
                CameraFollowCenter();
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2 && FollowBall.instance.canFollow)
            {
                OpponentCameraFollow();
            }
        }

        void CameraFollowOnGameOver()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                CameraFollowCenter();
            }
            else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                OpponentCameraFollow();
            }
        }

        /// <summary>
        /// While the camera is farther than cameraFollowUptoLast from CamRef, it chases the player
        /// controller object plus offsetCameraFollow and zooms. Once inside that distance, it eases
        /// onto CamRef at a rate of one per second. A distance is never negative, so a threshold
        /// below zero keeps the chase going. This path never clears canFollowCamera.
        /// </summary>
        void CameraFollowCenter()
        {
            cameraDistance = Vector3.Distance(transform.position, cameraLastRef.position);

            if (cameraDistance > cameraFollowUptoLast)
            {
                transform.position = Vector3.Lerp(transform.position, ClassReferencesGamePlayModel.instance.playerControllerScript.gameObject.transform.position + offsetCameraFollow, Time.deltaTime * moveSpeed);

                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, targetFovForZoom, targetFovForZoomSpeed);
            }
            else
            {
                transform.position = Vector3.Lerp(transform.position, cameraLastRef.position, Time.deltaTime);
            }
        }

        /// <summary>
        /// Takes the follow offset from the rival's hand and keeps the previous one if the hand is
        /// neither. It ends itself: once z reaches cameraStopAtDistaceForOpponent it clears
        /// canFollowCamera and the camera stays put. cameraDistance is updated here, but the stop
        /// test uses z only.
        /// </summary>
        void OpponentCameraFollow()
        {
            cameraDistance = Vector3.Distance(transform.position, cameraLastRef.position);

            if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Right)
            {
                offsetCameraFollowForOpponent = offsetCameraFollowOpponentRightHand;
            }
            else if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Left)
            {
                offsetCameraFollowForOpponent = offsetCameraFollowOpponentLeftHand;
            }

            if (transform.position.z < cameraStopAtDistaceForOpponent)
            {
                transform.position = Vector3.Lerp(transform.position, ClassReferencesGamePlayModel.instance.playerControllerScript.gameObject.transform.position + offsetCameraFollowForOpponent, Time.deltaTime * moveSpeed);

                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, targetFovForZoom, targetFovForZoomSpeed);
            }
            else
            {
                canFollowCamera = false;
            }
        }

        /// <summary>
        /// Setting one zoom flag clears the other, so LateUpdate steps at most one direction per
        /// frame. The avatar mesh is hidden for the close view.
        /// </summary>
        public void ZoomInCameraToSetAngle()
        {
            zoomIn = true;

            zoomOut = false;

            ClassReferencesGamePlayModel.instance.bowlingAvatarScript.HideAvatarMesh();
        }

        public void ZoomOutCameraToSetAngle()
        {
            zoomOut = true;

            zoomIn = false;

            ClassReferencesGamePlayModel.instance.bowlingAvatarScript.ShowAvatarMesh();
        }

        /// <summary>
        /// Zoom and avatar fade run only while the game runs, the ball is not Running and the
        /// control type is ControlType_4. In LateUpdate they apply after every script's Update for
        /// the frame.
        /// </summary>
        void LateUpdate()
        {
            if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
            {
                if (ClassReferencesGamePlayModel.instance.playerControllerScript.ballState != PlayerModel.BallState.Running)
                {
                    if (GameController.controlType == GameController.ControlType.ControlType_4)
                    {
                        MakeAvatarInvisible();

                        if (zoomIn)
                        {
                            ZoomIn();
                        }

                        if (zoomOut)
                        {
                            ZoomOut();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The target z lies zoomOffset past the stop threshold because Lerp only approaches its
        /// target. With zoomInCameraToSetAngleInZ at 5 and zoomOffset at 0.05, the camera eases
        /// toward 5.05 and stops once z reaches 4.95, then sets the throw direction.
        /// </summary>
        void ZoomIn()
        {
            Vector3 _position = transform.position;

            if (_position.z < zoomInCameraToSetAngleInZ - zoomOffset)
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, zoomInCameraToSetAngleInY, zoomInCameraToSetAngleInZ + zoomOffset), Time.deltaTime * zoomSpeed);
            }
            else
            {
                zoomIn = false;

                OnZoomInCompleted();
            }
        }

        /// <summary>
        /// Mirror of ZoomIn toward lower z. With a starting z of 0, the target is -0.05 and the
        /// step ends once z is 0 or less, after which the avatar object is activated.
        /// </summary>
        void ZoomOut()
        {
            Vector3 _position = transform.position;

            if (_position.z > zoomOutCameraAngleInZ)
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, cameraStartingPosition.y, zoomOutCameraAngleInZ - zoomOffset), Time.deltaTime * zoomSpeed);
            }
            else
            {
                zoomOut = false;

                OnZoomOutCompleted();
            }
        }

        void OnZoomInCompleted()
        {
            ClassReferencesUIModel.instance.gestureScript.SetThrowDirection();
        }

        void OnZoomOutCompleted()
        {
            ClassReferencesGamePlayModel.instance.bowlingAvatarScript.AvatarObject.SetActive(true);
        }
        
        /// <summary>
        /// Within 3.5 units of the avatar position the value drops 0.2 per frame; otherwise it
        /// rises 0.05 per frame. From 1 it falls to about 0 in five frames, and from 0 it climbs
        /// back in twenty. The bound is checked before each step, so the value can finish slightly
        /// past 0 or 1.
        /// </summary>
        void MakeAvatarInvisible()
        {
            float _distance = Vector3.Distance(ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatarPosition, transform.position);

            if (_distance >= 0 && _distance <= 3.5f)
            {
                if (avaterfadeOutSpeed > 0)
                {
                    avaterfadeOutSpeed -= 0.2f;
                }
            }
            else
            {
                if (avaterfadeOutSpeed < 1)
                {
                    avaterfadeOutSpeed += 0.05f;
                }
            }
        }
    }
}
