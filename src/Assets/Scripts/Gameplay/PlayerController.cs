/*
 * Drives the bowling ball's physics for one shot. A gesture handler calls SetSwingBehaviour, which
 * runs SetTweakPosition, SetSwing, SetSideForce and SetThrowType in turn to fix the sideways
 * offset, the forward force and the side force, and to start the throw animation. ThrowBall then
 * moves the ball to the throw marker, activates it and arms canApplyForce. Each FixedUpdate
 * applies the stored straight force once and then switches to side force on every later step,
 * while BallUpdate scales the side force a single time once the ball passes the oil part's last z
 * position. Boost methods set flags that FixedUpdate consumes, and ResetPlayer returns the ball
 * and its per-shot state to the start of a shot.
 */
using System.Collections;
using UnityEngine;
using Com.Quavovel.GameStateRecorder;
using Com.Quavovel.Bowling.GameUI;

namespace Com.Quavovel.Bowling.Gameplay
{
    /// <summary>
    /// Keeps its shot state (forces, flags, swing direction and type) in fields inherited from
    /// PlayerModel; the only field it declares itself is pinImpact.
    /// </summary>
    public class PlayerController : PlayerModel
    {
        /// <summary>
        /// Overwritten on each first pin contact of a shot, so it refers only to the latest impact
        /// effect.
        /// </summary>
        GameObject pinImpact;

        /// <summary>
        /// Registering in Awake lets other scripts reach this instance through the shared reference
        /// holder by the time their Start methods run.
        /// </summary>
        private void Awake()
        {
            ClassReferencesGamePlayModel.instance.playerControllerScript = this;
        }

        void Start()
        {
            id = 11;
            playerRigidbody = GetComponent<Rigidbody>();
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.SetPlayerObjectReference(gameObject);
            SetFollower();
            startPosition = transform.position;
            // The ball stays hidden until ThrowBall activates it at the throw position.
            gameObject.SetActive(false);

            // Mirrors the upper limits so that clamping in SetTweakPosition and SetSwing works
            // over a range symmetric around zero; SetTweakDistanceForSpin keeps the swing limits
            // symmetric in the same way.
            minimumBallTweakDistanceForSwing = -maximumBallTweakDistanceForSwing;
            minimumBallTweakDistanceForStraightThrow = -maximumBallTweakDistanceForStraightThrow;
        }

        void SetFollower()
        {
            ClassReferencesGamePlayModel.instance.playerMeshParent.SetStartPosition(gameObject);
            FollowBall.instance.FollowMe(gameObject);
        }

        /// <summary>
        /// Entry point for a throw. It records the raw gesture force, assumes a half-circle swing
        /// with no extra side-force multiplier and stores the direction, and SetTweakPosition may
        /// then switch the shot to L type.
        /// </summary>
        public void SetSwingBehaviour(Vector2 startPosition, Vector2 endPosition, float tweakDistance, float thisShotForce, SwingDirection thisDirection)
        {
            ClassReferencesGamePlayModel.instance.gameControllerScript.RecordUserForce(thisShotForce);

            canIncreaseSideForceMultiplier = false;
            swingType = SwingType.HalfCircle_Type;
            ballSwingDirection = thisDirection;

            SetTweakPosition(tweakDistance, thisShotForce);
        }

        /// <summary>
        /// Converts the gesture's tweak distance into a sideways offset and clamps it to the swing
        /// limits; for example, with a divider of 100, a tweak of 250 gives 2.5, which a maximum of
        /// 1.5 cuts to 1.5.
        /// </summary>
        void SetTweakPosition(float tweakDistance, float thisShotForce)
        {
            ballTweakDistanceInX = tweakDistance / ballTweakDistanceDivider;
            if ( ballTweakDistanceInX > maximumBallTweakDistanceForSwing)
            {
                ballTweakDistanceInX = maximumBallTweakDistanceForSwing;
            }
            else if (ballTweakDistanceInX < minimumBallTweakDistanceForSwing)
            {
                ballTweakDistanceInX = minimumBallTweakDistanceForSwing;
            }

            // Because && binds tighter than ||, these are two separate tests. With an offset of
            // 0.5, a right swing at -0.2 is not far enough left and becomes L type, while one at
            // -0.8 stays half-circle. An L-type shot is thrown straight with zero offset and may
            // later receive the larger multiplier in IncreaseSwingSpeed.
            if (ballSwingDirection == SwingDirection.Right && ballTweakDistanceInX > -offsetTweakForLTypeSwing || ballSwingDirection == SwingDirection.Left && ballTweakDistanceInX < offsetTweakForLTypeSwing)
            {
                ballTweakDistanceInX = 0.0f;
                canIncreaseSideForceMultiplier = true;
                swingType = SwingType.L_Type;
            }

            SetSwing(thisShotForce);
        }

        void SetSwing(float thisShotForce)
        {
            // Maps the gesture force linearly from the gesture's acceleration range onto
            // minimumForce..maximumForce; for example, a range of 2 to 10 with force 6 gives 0.5,
            // which turns 100..300 into 200.
            float speed = thisShotForce - GameUI.ClassReferencesUIModel.instance.gestureScript.minimumAcceleratoin;
            float speed_Range = GameUI.ClassReferencesUIModel.instance.gestureScript.maxAcceleratoin - GameUI.ClassReferencesUIModel.instance.gestureScript.minimumAcceleratoin;
            float percentage = speed / speed_Range;
            swingSpeed = minimumForce + (maximumForce - minimumForce) * percentage;

            // Forces outside the gesture range give percentages below 0 or above 1, so the result
            // is clamped back into the force range.
            if (swingSpeed < minimumForce)
            {
                swingSpeed = minimumForce;
            }
            else if (swingSpeed > maximumForce)
            {
                swingSpeed = maximumForce;
            }

            // Side force depends only on the raw gesture force, so it is set before the offset
            // adjustments that follow.
            SetSideForce(thisShotForce);

            // Forward half-circle throws use the narrower straight-throw limits, and offsets
            // inside plus or minus offsetBallTweakDistanceForStraightThrow snap to zero so the
            // ball goes dead straight.
            if (ballSwingDirection == SwingDirection.Forward && ballTweakDistanceInX > maximumBallTweakDistanceForStraightThrow && swingType == SwingType.HalfCircle_Type)
            {
                ballTweakDistanceInX = maximumBallTweakDistanceForStraightThrow;
            }
            else if (ballSwingDirection == SwingDirection.Forward && ballTweakDistanceInX < minimumBallTweakDistanceForStraightThrow && swingType == SwingType.HalfCircle_Type)
            {
                ballTweakDistanceInX = minimumBallTweakDistanceForStraightThrow;
            }
            else if (ballSwingDirection == SwingDirection.Forward && ballTweakDistanceInX > -offsetBallTweakDistanceForStraightThrow && ballTweakDistanceInX < offsetBallTweakDistanceForStraightThrow && swingType == SwingType.HalfCircle_Type)
            {
                ballTweakDistanceInX = 0.0f;
            }

            // The clamped speed becomes the force that ApplyStraightForce applies and that
            // GetFinalSpinCurveOffset divides by.
            throwForce = swingSpeed;
            ClassReferencesGamePlayModel.instance.gameControllerScript.RecordThrowForce(throwForce);

            SetThrowType();
        }

        /// <summary>
        /// Only ControlType_1 and ControlType_4 start the avatar's throw animation here; other
        /// control types play no animation from this method.
        /// </summary>
        void SetThrowType()
        {
            if (GameController.controlType == GameController.ControlType.ControlType_1)
            {
                ClassReferencesGamePlayModel.instance.bowlingAvatarScript.PlayThrowAnimation();
            }
            else if (GameController.controlType == GameController.ControlType.ControlType_4)
            {
                ClassReferencesGamePlayModel.instance.bowlingAvatarScript.PlayThrowAnimation();
            }
        }

        /// <summary>
        /// Side force is set only under ControlType_1, where both swing types divide the raw force
        /// by sideForceDivider and differ only in the log text. Under other control types sideForce
        /// keeps whatever value it already had.
        /// </summary>
        public void SetSideForce(float thisShotForce)
        {
            if (GameController.controlType == GameController.ControlType.ControlType_1)
            {
                if (swingType == SwingType.L_Type)
                {
                    sideForce = thisShotForce / sideForceDivider;
                    Debug.Log("L_Type SetSideForce" + sideForce);
                }
                else
                {
                    sideForce = thisShotForce / sideForceDivider;
                    Debug.Log("SetSideForce" + sideForce);
                }
            }
        }

        /// <summary>
        /// Computes (maximum spin - current spin - 0.01) raised to the tilt rate and divided by the
        /// maximum spin, all taken from the input manager.
        /// </summary>
        float GetRateOfChange(float thisCurrentUserSpin)
        {
            return Mathf.Pow(ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX - thisCurrentUserSpin - 0.01f, ClassReferencesUIModel.instance.inputManagerScript.rateOfChangeInTilt) / ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX;
        }

        /// <summary>
        /// For User_1 the tilt spin is scaled to the range of SideForceConstant; for example, spin
        /// 0.5 with a maximum of 1 and a constant of 20 gives 10, which is then multiplied by
        /// finalSpinAdjustment. The value_ text fields show the intermediate numbers. For User_2 in
        /// MultiPlayer or MultiPlayer_Bot the side force comes from NetworkBot or Bots and the
        /// argument is not read, and in any other case sideForce is left unchanged.
        /// </summary>
        public void SetSideForceByAccelerometerForFreeDirection(float thisCurrentUserSpin)
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                sideForce = (thisCurrentUserSpin * IntigerConstant.SideForceConstant) / ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX;
                ClassReferencesUIModel.instance.canvasGamePlayScript.value_3.text = sideForce.ToString();
                sideForce = sideForce * GameUI.InputController.instance.finalSpinAdjustment;
                ClassReferencesUIModel.instance.canvasGamePlayScript.value_6.text = sideForce.ToString();
                ClassReferencesUIModel.instance.canvasGamePlayScript.value_1.text = thisCurrentUserSpin.ToString();
                ClassReferencesUIModel.instance.canvasGamePlayScript.value_2.text = ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX.ToString();

                SetFinalSpinIndicator();

                ClassReferencesGamePlayModel.instance.gameControllerScript.RecordUserSpin(thisCurrentUserSpin);
                ClassReferencesGamePlayModel.instance.gameControllerScript.RecordSideForce(sideForce);
                // The spin recorded is the side force times the multiplier, the same product
                // IncreaseSwingSpeed applies to a half-circle shot.
                ClassReferencesGamePlayModel.instance.gameControllerScript.RecordSpin(sideForce * sideForceMultiplier);
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                sideForce = NetworkBot.instance.GetSideForce();
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                sideForce = Bots.instance.GetSideForce();
            }
        }

        /// <summary>
        /// Returns the constant that also scales tilt spin in
        /// SetSideForceByAccelerometerForFreeDirection.
        /// </summary>
        public float GetMaxSpin()
        {
            return IntigerConstant.SideForceConstant;
        }

        public void SetFinalSpinIndicator()
        {
            ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.SetFinalSpin(GetFinalSpinCurveOffset(), 1.0f);
        }

        /// <summary>
        /// Setting canApplyForce first makes the next FixedUpdate apply the straight force. The
        /// camera factor is swingSpeed / 100 + 1, so a speed of 200 gives 3. The ball is moved onto
        /// the throw marker before it is activated, so it appears there and not at its last
        /// position.
        /// </summary>
        public void ThrowBall()
        {
            canApplyForce = true;
            CameraController.instance.MoveCamera(swingSpeed / 100 + 1);
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.throwPosition.SetActive(false);

            transform.position = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.throwPosition.transform.position;
            gameObject.SetActive(true);
            ClassReferencesGamePlayModel.instance.bowlingAvatarScript.DisableBallInHand();

            FollowBall.instance.StartFollow(swingSpeed);
            GameStateRecorderController.instance.CheckForRecording();
        }

        /// <summary>
        /// BallUpdate runs first so that any scaling of the side force is in place before forces
        /// are applied. Because canApplyForce is checked first, the straight force and the side
        /// force never land in the same step, and gutter balls receive no side force.
        /// </summary>
        private void FixedUpdate()
        {
            BallUpdate();
            ApplyBooster();

            if (canApplyForce)
            {
                ApplyStraightForce();
            }
            else if (canApplySideForce && ClassReferencesGamePlayModel.instance.gameControllerScript.GetShotType() != GameModel.ShotType.GutterBall)
            {
                ApplySideForce();
            }
        }

        /// <summary>
        /// The swingIncreased guard limits the post-oil scaling to once per shot, and ResetPlayer
        /// clears it. Once the game state is GameOver, a ball past the oil part is deactivated
        /// instead.
        /// </summary>
        void BallUpdate()
        {
            if (!swingIncreased && OutOfOilPart() && ClassReferencesGamePlayModel.instance.gameControllerScript.GetShotType() != GameModel.ShotType.GutterBall)
            {
                ClassReferencesGamePlayModel.instance.playerMeshScript.IncreaseSwingSpeedAfterOilPart();
                IncreaseSwingSpeed();
                swingIncreased = true;
            }
            else if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameOver && OutOfOilPart())
            {
                StopBall();
            }
        }

        /// <summary>
        /// FollowBall.instance is null-checked here before its follow flag is cleared.
        /// </summary>
        void StopBall()
        {
            gameObject.SetActive(false);

            if (FollowBall.instance)
            {
                FollowBall.instance.canFollow = false;
            }
        }

        /// <summary>
        /// Called only from IncreaseSwingSpeed while the current user is User_2. In free direction
        /// mode it feeds a recorded spin (from the opponent's current frame and turn, or from a
        /// random AI frame) into SetSideForceByAccelerometerForFreeDirection, whose User_2 branches
        /// set sideForce from NetworkBot or Bots. It then turns the mesh parent by that side force.
        /// </summary>
        void SideForceForMuiltiplayer()
        {
            if (InputManager.freeDirectionMode && ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer 
                && GameManager.CreateFactory().GetShotType() != GameModel.ShotType.GutterBall)
            {
                SetSideForceByAccelerometerForFreeDirection(GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.shotSpin);
                ClassReferencesGamePlayModel.instance.playerMeshParent.RotateObjectForFreeDirection(sideForce, 3f);
            }
            else if (InputManager.freeDirectionMode && ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot
                && GameManager.CreateFactory().GetShotType() != GameModel.ShotType.GutterBall)
            {
                SetSideForceByAccelerometerForFreeDirection(ArtificialIntelligenceController.instance.aIRecordDatabase.frame[ArtificialIntelligenceController.instance.GetRandomFrameFromDatabase()].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.shotSpin);
                ClassReferencesGamePlayModel.instance.playerMeshParent.RotateObjectForFreeDirection(sideForce, 3f);
            }
        }

        /// <summary>
        /// ControlType_4 aims at the shot direction object using a unit vector. Other control types
        /// push along (tweak offset, 0, 1), which is not normalized, so a larger offset also adds
        /// to the total push. Scaling by mass makes the resulting acceleration the same for any
        /// ball weight.
        /// </summary>
        void ApplyStraightForce()
        {
            if (GameController.controlType == GameController.ControlType.ControlType_4)
            {
                throwDirection = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.shotDirectionObject.transform.position - transform.position;
                throwDirection = throwDirection.normalized;
                playerRigidbody.AddForce(throwDirection * throwForce * playerRigidbody.mass);
            }
            else
            {
                playerRigidbody.AddForce(new Vector3(ballTweakDistanceInX, Vector3.zero.y, Vector3.one.z) * throwForce * playerRigidbody.mass);
            }

            // The straight force is applied only once: this clears its flag and moves the ball
            // into the Running side-force phase.
            playerRigidbody.useGravity = true;
            canApplyForce = false;
            ballState = BallState.Running;
            canApplySideForce = true;
        }

        /// <summary>
        /// Under ControlType_4 the push acts only after the oil part and always along +x, so the
        /// sign of sideForce sets the hook direction. Under ControlType_1, half-circle shots are
        /// pushed sideways from the first step, while L-type shots are pushed only after the oil
        /// part, which gives a late hook.
        /// </summary>
        void ApplySideForce()//Applied just after ApplyStraightForce
        {
            if (GameController.controlType == GameController.ControlType.ControlType_4)
            {
                Vector3 currentPosition = transform.position;

                if (currentPosition.z > Platform.instance.GetOilPartLastPosition())
                {
                    playerRigidbody.AddForce(Vector3.right * sideForce * playerRigidbody.mass);
                }
            }
            if (GameController.controlType == GameController.ControlType.ControlType_1)
            {
                if (ballSwingDirection == SwingDirection.Left && swingType == SwingType.HalfCircle_Type)
                {
                    playerRigidbody.AddForce(Vector3.left * sideForce * playerRigidbody.mass);
                }
                else if (ballSwingDirection == SwingDirection.Right && swingType == SwingType.HalfCircle_Type)
                {
                    playerRigidbody.AddForce(Vector3.right * sideForce * playerRigidbody.mass);
                }
                else
                {
                    Vector3 currentPosition = transform.position;
                    if (ballSwingDirection == SwingDirection.Left && swingType == SwingType.L_Type)
                    {
                        if (currentPosition.z > Platform.instance.GetOilPartLastPosition())
                        {
                            playerRigidbody.AddForce(Vector3.left * sideForce * playerRigidbody.mass);
                        }
                    }
                    if (ballSwingDirection == SwingDirection.Right && swingType == SwingType.L_Type)
                    {
                        if (currentPosition.z > Platform.instance.GetOilPartLastPosition())
                        {
                            playerRigidbody.AddForce(Vector3.right * sideForce * playerRigidbody.mass);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The check is strictly greater than the oil part's last z, so a ball exactly on that
        /// boundary still counts as inside.
        /// </summary>
        public bool OutOfOilPart()
        {
            if (transform.position.z > Platform.instance.GetOilPartLastPosition())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Includes a 0.2 margin, so this becomes true slightly before OutOfOilPart does.
        /// </summary>
        public bool AtEndOfOilPart()
        {
            if (transform.position.z > Platform.instance.GetOilPartLastPosition() - 0.2f)
            {
                return true;
            }
            return false;
        }

        public bool EnterIntoSpinArea()
        {
            Vector3 tempPos = transform.position;
            if (tempPos.z > Platform.instance.spinAreaStartingPoint.transform.position.z)
            {
                return true;
            }
            return false;
        }

        public bool ExitFromSpinArea()
        {
            Vector3 tempPos = transform.position;
            if (tempPos.z > Platform.instance.spinArea.transform.position.z)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// SinglePlayer compares z with the game controller's shotSpinPosition. The multiplayer
        /// modes compare z with the shotSpin value recorded for the opponent's current turn or for
        /// a random AI frame. Any other game type returns false.
        /// </summary>
        bool OutOfShotSpinPosition()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer)
            {
                Vector3 tempPos = transform.position;
                if (tempPos.z > ClassReferencesGamePlayModel.instance.gameControllerScript.shotSpinPosition)
                {
                    return true;
                }
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
            {
                Vector3 tempPos = transform.position;
                if (tempPos.z > GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.shotSpin)
                {
                    return true;
                }
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                Vector3 tempPos = transform.position;
                if (tempPos.z > ArtificialIntelligenceController.instance.aIRecordDatabase.frame[ArtificialIntelligenceController.instance.GetRandomFrameFromDatabase()].turn[ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_2].shotRecordedState.shotSpin)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only one booster is applied per physics step, and jump takes precedence; a pending
        /// acceleration boost waits until a step with no pending jump.
        /// </summary>
        void ApplyBooster()
        {
            if (canApplyJumpBooster)
            {
                playerRigidbody.AddForce(Vector3.up * ClassReferencesGamePlayModel.instance.playerBoosterScript.jumpBoosterForce * playerRigidbody.mass);
                canApplyJumpBooster = false;
            }
            else if (canApplyAccelerationBooster)
            {
                playerRigidbody.AddForce(Vector3.forward * ClassReferencesGamePlayModel.instance.playerBoosterScript.accelerateBoosterForce * playerRigidbody.mass);
                canApplyAccelerationBooster = false;
            }
        }

        /// <summary>
        /// For opponents, the side force is recomputed first from recorded or bot data. An L-type
        /// shot with a multiplier above 0.1 is scaled by multiplier + 1: with side force 10 and
        /// multiplier 0.5 it becomes 15. Otherwise it is scaled by the multiplier alone and becomes
        /// 5, and a multiplier of 0 removes the side force entirely.
        /// </summary>
        void IncreaseSwingSpeed()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer || ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
                {
                    SideForceForMuiltiplayer();
                }
            }

            if (canIncreaseSideForceMultiplier && sideForceMultiplier > 0.1f)
            {
                sideForce *= sideForceMultiplier + 1;
            }
            else
            {
                sideForce *= sideForceMultiplier;
            }
        }

        /// <summary>
        /// Gravity stays off and the body sleeps so the hidden ball does not drift before the next
        /// throw. The collision flags are cleared so the next shot's first alley and pin contacts
        /// are handled again.
        /// </summary>
        public void ResetPlayer()
        {
            playerRigidbody.useGravity = false;
            canApplyForce = false;
            canApplySideForce = false;

            gameObject.transform.position = startPosition;
            gameObject.transform.rotation = Quaternion.identity;
            playerRigidbody.Sleep();
            gameObject.SetActive(false);

            swingIncreased = false;

            canCheckForFallenPin = false;
            collisionWithAlley = false;
            collisionWithPin = false;

            spinForMultiplayer = false;
            spinForAutomationTesting = false;

            ballState = BallState.NoState;
            boostCounter = 0;

            sideForce = 0;

            FollowBall.instance.StopFollow();
            ClassReferencesGamePlayModel.instance.playerMeshParent.Reset();
            ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeNoTypeBall();
        }

        public void SetSwingDirectionToLeft()
        {
            // The shot spin position is refreshed before the direction changes.
            ClassReferencesGamePlayModel.instance.gameControllerScript.UpdateShotSpinPosition();
            ballSwingDirection = SwingDirection.Left;
        }

        public void SetSwingDirectionToRight()
        {
            ClassReferencesGamePlayModel.instance.gameControllerScript.UpdateShotSpinPosition();
            ballSwingDirection = SwingDirection.Right;
        }

        public float GetBallMass()
        {
            return playerRigidbody.mass;
        }

        public float GetSideForce()
        {
            return sideForce;
        }

        public void SetBallMass(float thisMass)
        {
            playerRigidbody.mass = thisMass;
        }

        public float GetSpin()
        {
            return sideForceMultiplier;
        }

        /// <summary>
        /// Spin counts as available only above 0.01, the same threshold SetTweakDistanceForSpin
        /// uses.
        /// </summary>
        public bool isSpinAvailable()
        {
            if (sideForceMultiplier > 0.01f)
            {
                return true;
            }
            return false;
        }

        public void SetSpin(float thisSpin)
        {
            sideForceMultiplier = thisSpin;
        }

        /// <summary>
        /// Values at or below 0.01 are ignored. Accepted values reset both swing limits so they
        /// stay symmetric around zero.
        /// </summary>
        public void SetTweakDistanceForSpin(float thisSpin)
        {
            if (thisSpin > 0.01f)
            {
                maximumBallTweakDistanceForSwing = thisSpin;
                minimumBallTweakDistanceForSwing = -maximumBallTweakDistanceForSwing;
            }
        }

        public float GetTweakDistanceForSpin()
        {
            return maximumBallTweakDistanceForSwing;
        }

        /// <summary>
        /// Dividers of 100 or less are ignored, so the current divider is kept.
        /// </summary>
        public void SetSideForceDivider(float thisSideForceDivider)
        {
            if (thisSideForceDivider > 100.0f)
            {
                sideForceDivider = thisSideForceDivider;
            }
        }

        public float GetSideForceDivider()
        {
            return sideForceDivider;
        }

        /// <summary>
        /// All three booster kinds share one boostCounter, and each compares it with its own total.
        /// With a jump total of 2, two earlier swing boosts already block any jump. Boosts are
        /// accepted only while the ball is Running and the shot is not a gutter ball.
        /// </summary>
        public void BoostWithJump()
        {
            if (ballState == BallState.Running)
            {
                if (boostCounter < totalNumberOfJumpBooster && ClassReferencesGamePlayModel.instance.gameControllerScript.GetShotType() != GameModel.ShotType.GutterBall)
                {
                    canApplyJumpBooster = true;
                    boostCounter += 1;
                }
            }
        }

        public void BoostWithSwing()
        {
            if (ballState == BallState.Running)
            {
                if (boostCounter < totalNumberOfSwingBooster && ClassReferencesGamePlayModel.instance.gameControllerScript.GetShotType() != GameModel.ShotType.GutterBall)
                {
                    boostCounter += 1;
                    // A swing boost takes effect at once by adding to sideForce, while jump and
                    // acceleration boosts wait for ApplyBooster.
                    sideForce += ClassReferencesGamePlayModel.instance.playerBoosterScript.swingBoosterForce;
                }
            }
        }

        public void BoostWithAcceleration()
        {
            if (ballState == BallState.Running)
            {
                if (boostCounter < totalNumberOfAccelerateBooster && ClassReferencesGamePlayModel.instance.gameControllerScript.GetShotType() != GameModel.ShotType.GutterBall)
                {
                    boostCounter += 1;
                    canApplyAccelerationBooster = true;
                }
            }
        }

        /// <summary>
        /// The ratio of side to forward force is the curve the indicator shows; a throw force of 0
        /// yields 0 rather than a division by zero.
        /// </summary>
        public float GetFinalSpinCurveOffset()
        {
            if (throwForce != 0)
            {
                return sideForce / throwForce;
            }
            return 0;
        }

        /// <summary>
        /// Only the first alley contact and the first pin contact of a shot are handled, because
        /// the flags are set here and cleared only by ResetPlayer.
        /// </summary>
        void OnCollisionEnter(Collision col)
        {
            if (col.collider.tag == "Alley" && !collisionWithAlley)
            {
                collisionWithAlley = true;

                FollowBall.instance.ShowBallTrail();

                if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
                {
                    // Spin input is enabled only for User_1, once the ball has landed on the
                    // alley.
                    ClassReferencesUIModel.instance.inputManagerScript.isSpinInputActivated = true;

                    // In FTUE mode the tilt hint points left when the ball lands at x of 1.0 or
                    // more, and right otherwise.
                    if (GameManager.CreateFactory().isFTUE && transform.position.x >= 1.0f)
                    {
                        TiltUp.instance.tiltToLeft = true;
                    }
                    else if (GameManager.CreateFactory().isFTUE && transform.position.x < 1.0f)
                    {
                        TiltUp.instance.tiltToLeft = false;
                    }
                }
            }
            else if (col.collider.tag == "Pin" && !collisionWithPin)
            {
                collisionWithPin = true;

                // The impact effect is placed at the ball's position at the moment of contact.
                pinImpact = ObjectGenerator.GenerateObject("Particles/Pin Impact");
                pinImpact.transform.position = transform.position;
                pinImpact.SetActive(true);

                StartCoroutine(WaitAndShakeCamera());
            }
        }

        /// <summary>
        /// Waits the shake script's configured delay before shaking the camera.
        /// </summary>
        IEnumerator WaitAndShakeCamera()
        {
            yield return new WaitForSeconds(CameraShake.instance.waitTimeToStartShake);
            CameraShake.instance.DoShake();
        }

        public bool IsCollsionWithAlley()
        {
            return collisionWithAlley;
        }

        /// <summary>
        /// True once the ball is within 1 unit in z of the head pin, or past it.
        /// </summary>
        public bool UnderRecordingArea()
        {
            Vector3 playerPos = transform.position;
            if (playerPos.z > PinSet.instance.headPinPosition.z - 1.0f)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Looks up the AudioSource on every call, so the ball object needs that component.
        /// </summary>
        public void PauseAudio()
        {
            GetComponent<AudioSource>().Pause();
        }

        public void PlayAudio()
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
