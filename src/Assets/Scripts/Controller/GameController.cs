/*
 * Runs one bowling match from scene load to result. It sets the game mode and which side throws
 * first, captures the local player's throw values, turns each finished throw into a fallen-pin
 * count on the scoreboard, and decides when pins reset, who throws next and when the match ends.
 * Game state, shot type, game type and current user live in the shared model returned by
 * GameManager.CreateFactory(), while the frame, turn, chance and standing-pin counters are fields
 * here. After a throw, CalculateResult starts WaitAndResetChance, which scores under the legacy or
 * the modern rule engine and then calls ResetAssets and CheckGameStatus. The modern path compares
 * both sides' pins per turn and can extend a tied match into super frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.GameStateRecorder;
using Com.Quavovel.Bowling.AIEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
	/// <summary>
	/// Scene component that the other gameplay scripts reach through ClassReferencesGamePlayModel.
	/// The frame, turn and chance fields below are the match's position counters, and they stay
	/// consistent only if they are changed through the increase and reset methods here.
	/// </summary>
	public class GameController : MonoBehaviour
    {
        /// <summary>
        /// Whether the local side's throws are recorded. The single-player and network game setters
        /// set it true, no-player mode sets it false, and bot games copy the admin database flag.
        /// CalculateResult stops the recording only when it is set.
        /// </summary>
        public bool recordShot;
        /// <summary>
        /// SetOptions forces this to false in Awake, so a value set in the Inspector does not carry
        /// into play.
        /// </summary>
        public bool showRecording;

        /// <summary>
        /// Copied from the Inspector value of totalNumberOfChance in Start. ResetFrameAndTurn and
        /// IncreaseFrame restore totalNumberOfChance from it, which undoes any extra chance granted
        /// during a frame.
        /// </summary>
        public int defaultPlayerChance { get; set; }
        /// <summary>
        /// Throws allowed per legacy frame. IncreaseTurn closes the frame once the turn index
        /// reaches this value. The legacy pin-reset switch handles only 1, 2 or 3; any other value
        /// leaves the pins standing.
        /// </summary>
        public int totalNumberOfChance;

        /// <summary>
        /// Zero-based frame index of the first side, used directly as the index into
        /// ruleBoard[0].frame. During super frames it keeps counting past the game length, and the
        /// super-frame index is derived from it.
        /// </summary>
        [HideInInspector]
        public int frame_User_1;
        /// <summary>
        /// Zero-based throw index inside the first side's current frame. The modern path raises it
        /// only on a tied first attempt, and IncreaseFrame_ModernSystem sets it back to 0.
        /// </summary>
        [HideInInspector]
        public int turn_User_1;

        /// <summary>
        /// Second side's counterpart of frame_User_1. It indexes ruleBoard[1] and the opponent's
        /// recorded database in CheckForOpponentStats.
        /// </summary>
        [HideInInspector]
        public int frame_User_2;
        /// <summary>
        /// Second side's counterpart of turn_User_1. It also selects which recorded bot or network
        /// shot SetStatsAndPinDown applies.
        /// </summary>
        [HideInInspector]
        public int turn_User_2;

        public string opponentControlType { get; set; }
        // Number of player chance for Modern Rule Engine  
        public int playerChance_1 { get; set; }
        /// <summary>
        /// Counts the second side's throws in the current modern frame. When the first side opens
        /// the match, a value of 1 after a second-side throw selects the first-attempt comparison
        /// and a value of 2 selects the final one.
        /// </summary>
        public int playerChance_2 { get; set; }

        // Remaining pins in every turn
        public List<int> remainingPinsList;

        public BallType defaultBallType;
        public int defaultBallIndex;

        // Indicate the state of the game
        public static bool isGameLoaded;

        // Indicate if the turn has timed out or not
        public bool isTimeOut { get; set; }

        // If the guessed velocity is little different from actual swipe velocity 
        // tweak the distance between points to desired distance
        public float tweakDistance { get; set; }

        // To calculate the swipe velocity
        public float swipeVelocity { get; set; }

        // Angle at which ball has been thrown
        public float shotAngle { get; set; }

        // Ball spin position is posisitve means it has been spin right, negative means left 
        public float shotSpinPosition { get; set; }

        // Amount of spin given to ball
        public float shotSpin { get; set; }

        // Amount of force given to ball
        public float shotForce { get; set; }

        // Frame number
        public int frame {get; set;}

        // Turn number
        public int turn {get; set;}

        // Number of matches played in a row
        public int NumberOfContinousMatches { get; set; }

        // Ball direction
        public PlayerModel.SwingDirection shotDirection { get; set; }

        // Indicate the slow motion speed when hitting pins
        public float slowMotionSpeed { get; set; }
        
        // Type of control to be applied to ball throwing
        public static ControlType controlType { get; set; }
        
        // To control the second camera for each control type
        public static bool secondCameraControl { get; set; }

        // To allow the ball to go at normal speed with slow motion when ball collides 
        public bool slowMotionEffect { get; set; }

        // Holder of game length
        public int gameLength{ get; set; }
        
        // Whether system is searching for a rival to start a multiplayer game
        public bool isSearchingForRival { get; set; }
        
        // Whether system has found a rival to start a multiplayer game
        public bool isRivalFound { get; set; }
        
        // Whether match is completed or not
        public bool isMatchCompleted { get; set; }
        
        // Holder of offset for shot direction indicator in x-axis
        public float offestForShotDirectionIndicatorInX { get; set; }
        
        // Holder of offset for avatar position in x-axis
        public float offsetForAvatarPositionInX { get; set; }
        
        /// <summary>
        /// Each Initialize call resets this to 15, so an Inspector value is replaced at start and
        /// on reload.
        /// </summary>
        public float pingTimeout;
        
        public System.DateTime lastTime;
        
        public float waitTodestroyCollectparticle;
        
        /// <summary>
        /// CompleteFTUE clears this together with the model's tutorial flags.
        /// </summary>
        public bool isFTUEStarted;

        // Automation testing is on or off
        public bool automationTesting { get; set; }
        
        /// <summary>
        /// Object that StartGame spawns from the Current Match Status resource. EndGame destroys it
        /// through this reference, so each match gets a new one.
        /// </summary>
        private GameObject currentMatchStatusObject;

        private int turnSelectedCount;

        /// <summary>
        /// Maximum number of super-frame rounds after a tied regulation match. For example, with 2,
        /// a third tie in a row makes currentSuperShot 3, which exceeds it and ends the match.
        /// </summary>
        public int totalSuperShot ;
        
        /// <summary>
        /// Super-frame counter: 0 during normal frames and 1 at the first super frame. The
        /// OnSuperFrame methods subtract one to index superFrameBoard, so round 1 writes entry 0.
        /// ResetFrameAndTurn sets it back to 0.
        /// </summary>
        public int currentSuperShot ;

        /// <summary>
        /// Pins standing on the first side's pin set before the current throw; a throw's fallen
        /// count is this minus the pins still listed. ResetPins and IncreaseFrame_ModernSystem
        /// restore it to 10.
        /// </summary>
        private int totalRemainingPin_1 = 10;
        /// <summary>
        /// Same count for the second side. Only the modern scoring path and
        /// IncreaseFrame_ModernSystem touch it.
        /// </summary>
        private int totalRemainingPin_2 = 10;
        
        #region Awake and Start
        /// <summary>
        /// Runs before any Start, so the registration and control type set here are in place when
        /// other scripts start.
        /// </summary>
        void Awake()
        {
            SetOptions();

            // Publishes this instance to the shared reference holder that other scripts use to
            // find it.
            ClassReferencesGamePlayModel.instance.gameControllerScript = this;

            // Sets the static control type and the second-camera flag. ResetAssets later checks
            // controlType to decide whether input and gestures are reset.
            ApplyControl_5();
        }


        void SetOptions()
        {
            showRecording = false;
        }

        /// <summary>
        /// Copies the Inspector chance count before Initialize runs. Initialize calls
        /// ResetFrameAndTurn, which overwrites totalNumberOfChance with defaultPlayerChance; in the
        /// opposite order both would become 0.
        /// </summary>
        void Start()
        {
            defaultPlayerChance = totalNumberOfChance;
            Initialize();
        }

        /// <summary>
        /// Shared setup for the first load and for ReloadGame. It zeroes the counters, sets fixed
        /// shot offsets and slow-motion speed, and returns the model to a no-player, no-result,
        /// human-user state.
        /// </summary>
        void Initialize()
        {
            // Menu frame rate. StartGame switches to the gameplay rate and EndGame to the result
            // rate.
            Application.targetFrameRate = ApplicationManager.instance.FPS_Menu;
            // Keeps the device screen from sleeping while the app runs.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            // Zeroes every frame, turn and chance counter as well as the super-frame counter.
            ResetFrameAndTurn();

            // Shot setting
            offestForShotDirectionIndicatorInX = 0.1f;
            offsetForAvatarPositionInX = 0.1f;

            // Audio setting
            slowMotionSpeed = 0.3f;
        
            pingTimeout = 15f;

            Input.gyro.enabled = false;

            // Game setting
            isSearchingForRival = false;

            // Until a mode is chosen, the game type is no-player and recordShot is false.
            SetNoPlayerGame();
            GameManager.CreateFactory().SetGameResultType_NoType();
            SetUserTypeHuman();

            LoadingScreen.instance.HideLoading();
            // Loads the default additive scene only once the splash scene has loaded.
            if (GameSceneManager.isSplashScreenLoaded == true)
            {
                GameSceneManager.instance.LoadDefaultAsynAdditiveScene();
            }

            // Menu music starts only outside the first-time tutorial.
            if(GameManager.CreateFactory().isFTUE == false){
                AudioManager.instance.ChangeAudios(AudioType.menuBackground);
            }
        }
        #endregion

        #region RESET GAME
        /// <summary>
        /// Tears down one match's runtime objects and rebuilds the menu state. It can run while a
        /// shot is still being resolved, which is why the pending coroutine is stopped first.
        /// </summary>
        public void ReloadGame()
        {
            // Stopping by name affects only coroutines started with the same string, which is how
            // CalculateResult starts WaitAndResetChance. Without this, a pending reset could still
            // score and move pins after the reload.
            StopCoroutine("WaitAndResetChance");

            // Each optional singleton is destroyed only if it exists. Unity's Destroy takes effect
            // at the end of the frame, so these instances still report as present for the rest of
            // this call.
            if (CanvasFTUE.instance)
                Destroy(CanvasFTUE.instance.gameObject);

            // Destroy UI
            if (ClassReferencesUIModel.instance.canvasGamePlayScript)
                Destroy(ClassReferencesUIModel.instance.canvasGamePlayScript.gameObject);

            if (ArtificialIntelligenceController.instance)
                Destroy(ArtificialIntelligenceController.instance.gameObject);

            if (AIRuleBoard.instance)
                Destroy(AIRuleBoard.instance.gameObject);

            if (AIEngine.AIEngine.instance)
                Destroy(AIEngine.AIEngine.instance.gameObject);
            
            if (ClassReferencesGamePlayModel.instance.ruleBoardScript)
                Destroy(ClassReferencesGamePlayModel.instance.ruleBoardScript.gameObject);
            
            if (GameStateRecorderController.instance)
                Destroy(GameStateRecorderController.instance.gameObject);
            
            if (GameStateRecorderControllerForOpponent.instance)
                Destroy(GameStateRecorderControllerForOpponent.instance.gameObject);
            
            if (CurrentMatchStatus.instance)
                Destroy(CurrentMatchStatus.instance.gameObject);
            
            // Reset group tracking values
            Destroy(SingletonFB<PlayerShotDataPacketParent>.Instance.gameObject);

            // Stops the remaining-time sound so it does not continue into the menu.
            AudioManager.instance.TurnOffRemainingTimeAudio();
            
            // Reset Bonus Info
            BonusController.instance.ResetBonus();

            // Runs after the teardown so the fresh counters and no-player mode are in place before
            // the UI, player and input are reset.
            Initialize();

            // User Assets
            ClassReferencesUIModel.instance.uIModelnewScript.Initialize();
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.Initialize();

            ClassReferencesGamePlayModel.instance.playerControllerScript.ResetPlayer();
            ClassReferencesUIModel.instance.inputManagerScript.ResetInput();
            ClassReferencesUIModel.instance.gestureScript.ResetGesture();
            ResetShotAttributes();
            ClassReferencesUIModel.instance.uIcontrollerScript.HideGameMessage();
            Dead.instance.ResetDead();

            ClassReferencesUIModel.instance.inputManagerScript.ResetTimer ();
            // All four avatars are hidden, and this method shows none of them again.
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.maleAvatar_User_1.SetActive(false);
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.femaleAvatar_User_1.SetActive(false);
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.maleAvatar_User_2.SetActive(false);
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.femaleAvatar_User_2.SetActive(false);

            ClassReferencesUIModel.instance.homeScreenScript.Initialize ();
            FBTracker.instance.CheckAndConnectWithFriend();

            // Camera
            if (CameraController.instance)
                CameraController.instance.ResetCamera();

            // Pin Set
            PinSet.instance.Initialize();
            // Restores the first side's standing-pin count to 10 and resets pin set 1.
            ResetPins();

            // If a platform environment is present, deactivating it is enough; otherwise the
            // background particles and the pin set are switched off one by one.
            if (PlatformEnvironment.instance)
                PlatformEnvironment.instance.DeactivateEnvironment();
            else
            {
                Platform.instance.backgroundParticles.SetActive(false);
                PinSet.instance.Deactivate();
            }
        }

        /// <summary>
        /// Restarts a practice match in place without destroying objects: pins are lifted, counters
        /// zeroed, the player and assets reset and the rule board cleared.
        /// </summary>
        public void ResetGameForSignlePlayer()
        {
            PinSet.instance.MoveUp();
            ResetFrameAndTurn();
            ClassReferencesGamePlayModel.instance.playerControllerScript.ResetPlayer();
            ResetAssets();
            ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.ResetBoard(); 
            ResetPins();

            BonusController.instance.ResetBonus();
        }

        /// <summary>
        /// Called at start, on reload and on practice restart. It does not touch the standing-pin
        /// counters, which ResetPins and IncreaseFrame_ModernSystem handle.
        /// </summary>
        public void ResetFrameAndTurn()
        {
            frame_User_1 = turn_User_1 = frame_User_2 = turn_User_2 =
                playerChance_1 = playerChance_2 = 0;

            currentSuperShot = 0;
            
            // Undoes any extra chance granted through IncreaseTotalNumberOfChance.
            totalNumberOfChance = defaultPlayerChance;
        }
        #endregion

        #region SET Control
        /// <summary>
        /// Picks the control scheme used for ball throwing; controlMessage only stores a label.
        /// </summary>
        void ApplyControl_5()
        {
            secondCameraControl = true;

            controlType = ControlType.ControlType_4;
            controlMessage = "Control_5";
        }
        #endregion

        #region GAME STATE

        /// <summary>
        /// Takes the player controller's z position as the spin position and stores it in the
        /// recording for the first side's current frame and turn.
        /// </summary>
        public void UpdateShotSpinPosition(){
            shotSpinPosition = ClassReferencesGamePlayModel.instance.playerControllerScript.transform.position.z;
            GameStateRecorderController.instance.UpdateShotSpinPosition(frame_User_1,turn_User_1,shotSpinPosition);
        }

        /// <summary>
        /// Writes only the first side's throws: the time-out flag, plus the fallen pins and shot
        /// type read back from the rule engine for that frame and turn. The slot is then marked as
        /// recorded.
        /// </summary>
        public void UpdateRecordingState(){
            if(GetCurrentUser() == GameModel.CurrentUser.User_1){
                GameStateRecorderController.instance.UpdateTimeOut(frame_User_1, turn_User_1, ClassReferencesUIModel.instance.inputManagerScript.isTimeOut);
                GameStateRecorderController.instance.UpdateFallenPinsAndShotType(frame_User_1, turn_User_1, 
                    ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GetFallenPins(frame_User_1,turn_User_1), 
                    ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.GetShotType(frame_User_1,turn_User_1));
                GameStateRecorderController.instance.UpdateRecordingState(frame_User_1,turn_User_1,true);
            }
        }
        #endregion

        #region GAME READY
        /// <summary>
        /// The ready and running states both restore a time scale of 1, undoing a pause.
        /// </summary>
        public void GameReady()
        {
            GameManager.CreateFactory().SetGameReady();
            Time.timeScale = 1f;
        }
        #endregion

        #region GAME RUNNING
        public void GameRunning()
        {
            GameManager.CreateFactory().SetGameRunning();
            Time.timeScale = 1f;
        }
        #endregion

        #region GAME PAUSE
        public void GamePause()
        {
            GameManager.CreateFactory().SetGamePause();
            // A time scale of 0 halts WaitForSeconds, so the shot-resolution and opponent-polling
            // coroutines wait until GameReady or GameRunning restores it.
            Time.timeScale = 0f;
        }
        #endregion

        #region GAME CLEAR
        public void GameClear()
        {
            GameManager.CreateFactory().SetGameClear();
        }
        #endregion

        #region GAME OVER
        /// <summary>
        /// Marks the state as game over and stops input: the tap, dead-ball state and turn timer
        /// are reset and the flick hint is hidden. CheckGameStatus shows the result only if
        /// isMatchCompleted is also true.
        /// </summary>
        public void GameOver()
        {
            GameManager.CreateFactory().SetGameOver();
            ClassReferencesUIModel.instance.gestureScript.ResetTap();
            Dead.instance.ResetDead();
            ClassReferencesUIModel.instance.inputManagerScript.StopTimer();

            if (CanvasNoInteraction.instance)
                CanvasNoInteraction.instance.HideFlickAnimation();
        }
        #endregion
        
        #region GAME RESULT

        public GameModel.GameResultType GetGameResultType()
        {
            return GameManager.CreateFactory().GetGameResultType();
        }
        #endregion

        #region GAME REPLAY

        public void GameReplay()
        {
            GameManager.CreateFactory().SetGameReplay();
        }

        #endregion

        #region SHOT RESULT

        /// <summary>
        /// These setters forward the throw's outcome to the shared game model. GetShotType and the
        /// scoring methods read it back after the throw settles.
        /// </summary>
        public void SetShotTypeGutterBall()
        {
            GameManager.CreateFactory().SetShotGutterBall();
        }

        public void SetShotTypeStrikeBall()
        {
            GameManager.CreateFactory().SetShotStrike();
        }

        public void SetShotTypeMissBall()
        {
            GameManager.CreateFactory().SetShotMiss();
        }

        public void SetShotTypeSpareBall()
        {
            GameManager.CreateFactory().SetShotSpare();
        }

        public void SetShotTypeNoStrikeBall()
        {
            GameManager.CreateFactory().SetShotNoStrike();
        }

        public void SetShotTypeNoTypeBall()
        {
            GameManager.CreateFactory().SetShotNoType();
        }

        public float GetGamePinMass()
        {
            return GameManager.CreateFactory().GetGamePinMass();
        }
        #endregion

        #region GAME TYPE

        /// <summary>
        /// Each game-type setter also decides recordShot; the single-player and network modes
        /// record.
        /// </summary>
        public void SetSinglePlayerGame()
        {
            GameManager.CreateFactory().SetGameTypeSiglePlayer();
            recordShot = true;
        }

        public void SetNoPlayerGame()
        {
            GameManager.CreateFactory().SetGameTypeNoPlayer();
            recordShot = false;
        }

        public void SetMultiPlayerGame()
        {
            GameManager.CreateFactory().SetGameTypeMultiPlayer();
            recordShot = true;
        }

        public void SetMultiPlayerGameWithBot()
        {
            GameManager.CreateFactory().SetGameTypeMultiPlayerWithBot();

            // Bot games record only when the admin flag for building the AI database is on.
            recordShot = QuavovelAdmin.instance.createAIDatabase;
        }
        #endregion

        #region CURRENT USER
        public void SetUserTypeBot()
        {
            GameManager.CreateFactory().SetUserTypeBot();
        }

        public void SetUserTypeHuman()
        {
            GameManager.CreateFactory().SetUserTypeHuman();
        }

        /// <summary>
        /// The user type follows the slot. Selecting side 1 marks a human and selecting side 2
        /// marks a bot, even for a real network opponent, whose throws arrive through
        /// NetWorkBotsInput.
        /// </summary>
        public void SetCurrentUser_1()
        {
            SetUserTypeHuman();
            GameManager.CreateFactory().SetCurrentUser_1();
        }

        public void SetCurrentUser_2()
        {
            SetUserTypeBot();
            GameManager.CreateFactory().SetCurrentUser_2();
        }

        public GameModel.CurrentUser GetCurrentUser()
        {
            return GameManager.CreateFactory().GetCurrentUser();
        }

        public GameModel.GameType GetGameType()
        {
            return GameManager.CreateFactory().GetGameType();
        }
        #endregion

        #region TRANSMISSION TYPE

        public GameModel.TransmissionType GetTransmissionType()
        {
            return GameManager.CreateFactory().GetCurrentTransmissionType();
        }

        /// <summary>
        /// Manual transmission pairs with the human user type. Automatic transmission pairs with
        /// the bot type and switches the input manager to bot input.
        /// </summary>
        public void SetMannualTransmission()
        {
            GameManager.CreateFactory().SetMannualTransmission();
            SetUserTypeHuman();
        }

        public void SetMyUserType_1()
        {
            GameManager.CreateFactory().SetMyUserType_1();
        }

        public void SetMyUserType_2()
        {
            GameManager.CreateFactory().SetMyUserType_2();
        }

        public GameModel.MyUserType GetMyUserType()
        {

            return GameManager.CreateFactory().GetMyUserType();
        }

        public void SetAutomaticTransmission()
        {
            GameManager.CreateFactory().SetAutomaticTransmission();
            SetUserTypeBot();

            ClassReferencesUIModel.instance.inputManagerScript.BotsInput();
        }
        #endregion

        #region CALCULATE GAME RESULT
        /// <summary>
        /// Entry point once a throw has finished. It resets the platform, ends the recording or
        /// playback for the thrower, clears bonus state and starts the delayed scoring coroutine.
        /// </summary>
        public void CalculateResult()
        {
            Platform.instance.ResetPlatform();

            // The first side's live recording is stopped only when shots are recorded. In bot
            // games, the second side's turn ends its playback instead.
            if (GetCurrentUser() == GameModel.CurrentUser.User_1 && recordShot == true)
                EventManager.StopGameRecordingOnCompleted();
            else if (GetCurrentUser() == GameModel.CurrentUser.User_2 && GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                EventManager.StopPlayRecording();
            }

            BonusController.instance.ResetBonus();

            // Started by string name so that ReloadGame's StopCoroutine with the same name can
            // cancel it.
            StartCoroutine("WaitAndResetChance");
        }

        /// <summary>
        /// Extra wait after a modern-rule throw before the next throw is prepared.
        /// WaitAndResetChance sets it to 0 first, so it delays only if it is assigned during that
        /// pass.
        /// </summary>
        public float frameNotifierTime {
            get;
            set;
        }

        /// <summary>
        /// Scores the finished throw and advances the match. Order: short pause, back wall and pins
        /// reset, throw scored under the active rule engine, wait for the dead-ball delay,
        /// rule-specific pin and turn reset, then assets reset and the next state checked.
        /// </summary>
        IEnumerator WaitAndResetChance()
        {
            frameNotifierTime = 0;

            // Waits a tenth of a second of scaled time before touching the pins.
            yield return new WaitForSeconds(0.1f);

            BackWall.instance.ResetWall ();
            PinSet.instance.MoveUp();
            EventManager.OnPinCheckForResetMode();

            // The rule engine is read from shared ball-zone data; StartGame forces Legacy for
            // single-player games.
            if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Legacy)
            {
                // Counted before scoring so that ResetPinSetAndPlayerChace_LegacySystem sees this
                // throw included: after the first throw of a frame the count is 1.
                playerChance_1++;

                GameModel.ShotType thisShotType = CheckForShotTypeAndSubmitToScoreboard_LegacySystem();

                // The scoreboard result stays visible for the dead-ball delay before the pins
                // reset.
                yield return new WaitForSeconds(Dead.instance.waitTimeToResetChance);

                ResetPinSetAndPlayerChace_LegacySystem(thisShotType);
            }
            else if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Modern)
            {
                // Scores the current side's throw against that side's own pin counter. The
                // comparison between the two sides happens only in the reset methods below.
                GameModel.ShotType thisShotType = CheckForShotTypeAndSubmitToScoreboard_ModernSystem();

                yield return new WaitForSeconds(Dead.instance.waitTimeToResetChance);

                // Which reset runs depends on who opened the match, because a frame is decided
                // only after the side that throws second has thrown.
                if (GameManager.CreateFactory().firstTurn == GameModel.FirstTurn.UserType_1)
                    ResetPinSetAndPlayerChace_ModernSystem_User_1_Turn_First(thisShotType);
                else if (GameManager.CreateFactory().firstTurn == GameModel.FirstTurn.UserType_2)
                    ResetPinSetAndPlayerChace_ModernSystem_User_1_Turn_Second(thisShotType);

                yield return new WaitForSeconds(frameNotifierTime);
            }
            // Clears input, UI, camera and shot values for the next thrower. CheckGameStatus then
            // either shows the result or lowers the pins for the next throw.
            ResetAssets();
            CheckGameStatus();
        }

        /// <summary>
        /// Currents the user type user_1 turn first.
        /// </summary>
        void ResetPinSetAndPlayerChace_ModernSystem_User_1_Turn_First(GameModel.ShotType thisShotType)
        {
            // Modern-rule bookkeeping when the first side opens each pair of throws. A side 1
            // throw only counts its chance. A side 2 throw compares both sides' fallen pins on the
            // current turn and records a frame win, loss or tie, or a tied turn that gives both
            // sides another attempt. Then the current side switches and the next thrower's pins
            // are reset.
            ClassReferencesGamePlayModel.instance.playerControllerScript.ResetPlayer();

            int fallenPins_User_1 = 0;

            int fallenPins_User_2 = 0;

            // The frame type is NormalFrame during regulation and SuperFrame after a tied match,
            // as set in CheckForGameOver_Modern.
            if (GameManager.CreateFactory().frameType == GameModel.FrameType.NormalFrame)
            {
                if (GetCurrentUser() == GameModel.CurrentUser.User_1)
                {
                    playerChance_1++;
                }
                else if (GetCurrentUser() == GameModel.CurrentUser.User_2)
                {
                    // Side 2 has now matched side 1's throw, so both throws for this turn are on
                    // the board.
                    playerChance_2++;

                    // Both values are read from the rule board at the current turn indices.
                    // SubmitScore wrote them earlier, in
                    // CheckForShotTypeAndSubmitToScoreboard_ModernSystem.
                    fallenPins_User_1 = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].frame[frame_User_1].turn[turn_User_1].fallenPins;
                    fallenPins_User_2 = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[1].frame[frame_User_2].turn[turn_User_2].fallenPins;

                    // First attempt of the frame: a tied strike or any clear winner closes the
                    // frame, while a plain tie grants a second attempt.
                    if (playerChance_2 == 1)
                    {
                        // Example: both sides knock down 10 and side 2's throw is a strike, so the
                        // frame is tied and closed at once. With 7 each it becomes a tied turn
                        // instead. thisShotType is the shot type of side 2's throw.
                        if (fallenPins_User_1 == fallenPins_User_2 && thisShotType == GameModel.ShotType.Strike)
                        {
                            OnFrameTie(frame_User_1);
                            IncreaseFrame_ModernSystem();
                        }
                        else if(fallenPins_User_1 == fallenPins_User_2)
                        {
                            // Example: 7 against 7 moves both turn indices from 0 to 1 and keeps
                            // playerChance_2 at 1, so the next pair of throws falls into the
                            // playerChance_2 == 2 branch.
                            OnTurnTie(frame_User_1);
                            turn_User_1++;
                            turn_User_2++;

                        }
                        else if (fallenPins_User_1 > fallenPins_User_2)
                        {
                            // A higher count for side 1 wins the frame for the local side, which
                            // scores on ruleBoard[0].
                            OnFrameWon(frame_User_1);
                            IncreaseFrame_ModernSystem();
                        }
                        else if (fallenPins_User_1 < fallenPins_User_2)
                        {
                            OnFrameLost(frame_User_1);
                            IncreaseFrame_ModernSystem();
                        }
                    }
                    else if (playerChance_2 == 2)
                    {
                        // Second attempt: the frame is decided whatever the counts. A repeat tie
                        // is recorded as a tied frame, which lowers scoreToWin through tieFrames.
                        if (fallenPins_User_1 == fallenPins_User_2)
                        {
                            OnFrameTie(frame_User_1);
                        }
                        else if (fallenPins_User_1 > fallenPins_User_2)
                        {
                            OnFrameWon(frame_User_1);
                        }
                        else if (fallenPins_User_1 < fallenPins_User_2)
                        {
                            OnFrameLost(frame_User_1);
                        }

                        IncreaseFrame_ModernSystem();
                    }
                }
            }
            else if (GameManager.CreateFactory().frameType == GameModel.FrameType.SuperFrame)
            {
                // Super frame: the same comparison but against superFrameBoard, and every
                // first-attempt result closes the super frame, ties included.
                if (GetCurrentUser() == GameModel.CurrentUser.User_1)
                {
                    playerChance_1++;
                }
                else if (GetCurrentUser() == GameModel.CurrentUser.User_2)
                {
                    playerChance_2++;

                    // The super-frame index is the first side's frame count minus the rule board's
                    // game length, so it is 0 while the counter equals that length.
                    int frameNumber = frame_User_1 - ClassReferencesGamePlayModel.instance.ruleBoardScript.GetGameLength();
                    int frameNumberOfUser_2 = frame_User_1 - ClassReferencesGamePlayModel.instance.ruleBoardScript.GetGameLength();
                    fallenPins_User_1 = ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[0].frame[frameNumber].turn[turn_User_1].fallenPins;
                    fallenPins_User_2 = ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[1].frame[frameNumberOfUser_2].turn[turn_User_2].fallenPins;

                    if (playerChance_2 == 1)
                    {
                        if (fallenPins_User_1 == fallenPins_User_2 && thisShotType == GameModel.ShotType.Strike)
                        {
                            // Super-frame results are keyed by currentSuperShot, which the
                            // OnSuperFrame methods convert to a zero-based index.
                            OnSuperFrameTie(currentSuperShot);
                            IncreaseFrame_ModernSystem();
                        }
                        else if(fallenPins_User_1 == fallenPins_User_2)
                        {
                            OnSuperFrameTie(currentSuperShot);
                            IncreaseFrame_ModernSystem();
                        }
                        else if (fallenPins_User_1 > fallenPins_User_2)
                        {
                            OnSuperFrameWon(currentSuperShot);
                            IncreaseFrame_ModernSystem();
                        }
                        else if (fallenPins_User_1 < fallenPins_User_2)
                        {
                            OnSuperFrameLost(currentSuperShot);
                            IncreaseFrame_ModernSystem();
                        }
                    }
                    else if(playerChance_2 == 2)
                    {
                        if (fallenPins_User_1 == fallenPins_User_2)
                        {
                            OnSuperFrameTie(currentSuperShot);
                        }
                        else if (fallenPins_User_1 > fallenPins_User_2)
                        {
                            OnSuperFrameWon(currentSuperShot);
                        }
                        else if (fallenPins_User_1 < fallenPins_User_2)
                        {
                            OnSuperFrameLost(currentSuperShot);
                        }

                        IncreaseFrame_ModernSystem();
                    }

                }
            }

            // Runs after every throw's bookkeeping and before the thrower switches.
            EventManager.OnPinCheckForResetAll();

            // Hands the turn to the other side. The pin reset below uses the new current user, so
            // this order resets the pins of the side about to throw.
            ResetUserType();

            ResetPins_ModernSystem();
        }

        /// <summary>
        /// Currents the user type user_1 turn second.
        /// </summary>
        void ResetPinSetAndPlayerChace_ModernSystem_User_1_Turn_Second(GameModel.ShotType thisShotType)
        {
            // Mirror of the method above for matches that the second side opens. A side 2 throw
            // only counts its chance; the comparison runs after side 1 throws, and playerChance_1
            // tells the first attempt from the second.
            ClassReferencesGamePlayModel.instance.playerControllerScript.ResetPlayer();

            int fallenPins_User_1 = 0;

            int fallenPins_User_2 = 0;

			if (GameManager.CreateFactory().frameType == GameModel.FrameType.NormalFrame)
			{
				if (GetCurrentUser() == GameModel.CurrentUser.User_2)
				{
					playerChance_2++;
				}
				else if (GetCurrentUser() == GameModel.CurrentUser.User_1)
				{
					playerChance_1++;

					fallenPins_User_1 = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].frame[frame_User_1].turn[turn_User_1].fallenPins;
					fallenPins_User_2 = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[1].frame[frame_User_2].turn[turn_User_2].fallenPins;

					// First attempt: a tied strike or a clear winner closes the frame, and a plain
					// tie advances both turn indices for a second attempt.
					if (playerChance_1 == 1)
					{
                        if (fallenPins_User_1 == fallenPins_User_2 && thisShotType == GameModel.ShotType.Strike)
                        {
                            OnFrameTie(frame_User_1);
                            IncreaseFrame_ModernSystem();
                        }
                        else if(fallenPins_User_1 == fallenPins_User_2)
						{
                            OnTurnTie(frame_User_1);
                            turn_User_1++;
                            turn_User_2++;

						}
						else if (fallenPins_User_1 > fallenPins_User_2)
						{
							OnFrameWon(frame_User_1);
							IncreaseFrame_ModernSystem();
						}
						else if (fallenPins_User_1 < fallenPins_User_2)
						{
							OnFrameLost(frame_User_1);
							IncreaseFrame_ModernSystem();
						}
					}
					else if (playerChance_1 == 2)
					{
                        if (fallenPins_User_1 == fallenPins_User_2)
						{
							OnFrameTie(frame_User_1);
						}
                        else if (fallenPins_User_1 > fallenPins_User_2)
						{
							OnFrameWon(frame_User_1);
						}
                        else if (fallenPins_User_1 < fallenPins_User_2)
						{
							OnFrameLost(frame_User_1);
						}

						IncreaseFrame_ModernSystem();
					}
				}

			}
			else if (GameManager.CreateFactory().frameType == GameModel.FrameType.SuperFrame)
			{
				if (GetCurrentUser() == GameModel.CurrentUser.User_2)
				{
					playerChance_2++;
				}
				else if (GetCurrentUser() == GameModel.CurrentUser.User_1)
				{
					playerChance_1++;

					int frameNumber = frame_User_1 - ClassReferencesGamePlayModel.instance.ruleBoardScript.GetGameLength();
					int frameNumberOfUser_2 = frame_User_1 - ClassReferencesGamePlayModel.instance.ruleBoardScript.GetGameLength();
					fallenPins_User_1 = ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[0].frame[frameNumber].turn[turn_User_1].fallenPins;
					fallenPins_User_2 = ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[1].frame[frameNumberOfUser_2].turn[turn_User_2].fallenPins;

					// In super frames, every first-attempt result closes the frame, ties included.
					if (playerChance_1 == 1)
					{
                        if (fallenPins_User_1 == fallenPins_User_2 && thisShotType == GameModel.ShotType.Strike)
                        {
                            OnSuperFrameTie(currentSuperShot);
                            IncreaseFrame_ModernSystem();
                        }
                        else if(fallenPins_User_1 == fallenPins_User_2)
						{
                            OnSuperFrameTie(currentSuperShot);
                            IncreaseFrame_ModernSystem();

						}
						else if (fallenPins_User_1 > fallenPins_User_2)
						{
							OnSuperFrameWon(currentSuperShot);
							IncreaseFrame_ModernSystem();
						}
						else if (fallenPins_User_1 < fallenPins_User_2)
						{
							OnSuperFrameLost(currentSuperShot);
							IncreaseFrame_ModernSystem();
						}
					}
					else if (playerChance_1 == 2)
					{
                        if (fallenPins_User_1 == fallenPins_User_2)
						{
							OnSuperFrameTie(currentSuperShot);
						}
						else if (fallenPins_User_1 > fallenPins_User_2)
						{
							OnSuperFrameWon(currentSuperShot);
						}
						else if (fallenPins_User_1 < fallenPins_User_2)
						{
							OnSuperFrameLost(currentSuperShot);
						}

						IncreaseFrame_ModernSystem();
					}

				}
			}
			EventManager.OnPinCheckForResetAll();

			ResetUserType();

			ResetPins_ModernSystem();
		}

        /// <summary>
        /// Side 1 (board 0) wins. Its totalScore counts frames won, not pins, and both boards'
        /// frame results are written before the rule engine refreshes that frame.
        /// </summary>
        void OnFrameWon(int thisFrame)
        {
            Debug.Log("You win this frame");

            // Board indices: 0 is the local side and 1 the opponent.
            int user_1 = 0;
            int user_2 = 1;

            // The second of the four flags selects the win notifier; the loss notifier uses the
            // third, ties use the fourth and OnSuperShot uses the first.
            GamePlayNotifier.instance.ShowNotifier(false, true, false, false);

            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[user_1].totalScore++;
            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[user_1].frame[thisFrame].frameResult
                = BotData.MatchCondition.Win_Condition;

            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[user_2].frame[thisFrame].frameResult
                = BotData.MatchCondition.Loss_Condition;

            ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateFrameResult(thisFrame);
        }

        /// <summary>
        /// Opponent wins: board 1's totalScore rises, and the frame is marked lost for side 1 and
        /// won for side 2.
        /// </summary>
        void OnFrameLost(int thisFrame)
        {
            Debug.Log("You lost this frame");

            int user_1 = 0;
            int user_2 = 1;

            GamePlayNotifier.instance.ShowNotifier(false, false, true, false);

            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[user_2].totalScore++;
            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[user_1].frame[thisFrame].frameResult
                 = BotData.MatchCondition.Loss_Condition;

            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[user_2].frame[thisFrame].frameResult
                = BotData.MatchCondition.Win_Condition;

            ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateFrameResult(thisFrame);
        }

        /// <summary>
        /// Neither total score changes. tieFrames grows instead, which reduces the frame wins
        /// needed in CheckForGameOver_Modern.
        /// </summary>
        void OnFrameTie(int thisFrame)
        {
            Debug.Log("Frame is Tie");

            int user_1 = 0;
            int user_2 = 1;

            GamePlayNotifier.instance.ShowNotifier(false, false, false, true);

            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[user_1].frame[thisFrame].frameResult
                = BotData.MatchCondition.Tie_Condition;
            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[user_2].frame[thisFrame].frameResult
                = BotData.MatchCondition.Tie_Condition;

            ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateFrameResult(thisFrame);
            ClassReferencesGamePlayModel.instance.ruleBoardScript.tieFrames++;
        }


        /// <summary>
        /// A tied turn only shows a notifier. No board values change, and the caller advances both
        /// turn indices.
        /// </summary>
        void OnTurnTie(int thisFrame)
        {
            Debug.Log("Frame is Tie");

            GamePlayNotifier.instance.ShowNotifierOnTieTurn();
        }

        /// <summary>
        /// Same as OnFrameWon but on superFrameBoard. The 1-based super-shot number is lowered by
        /// one first, so round 1 writes entry 0.
        /// </summary>
        void OnSuperFrameWon(int thisSuperFrame)
        {
            Debug.Log("You win this frame");

            int user_1 = 0;
            int user_2 = 1;

            thisSuperFrame--;
            GamePlayNotifier.instance.ShowNotifier(false, true, false, false);

            ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[user_1].totalScore++;
            ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[user_1].frame[thisSuperFrame].frameResult
                = BotData.MatchCondition.Win_Condition;

            ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[user_2].frame[thisSuperFrame].frameResult
                = BotData.MatchCondition.Loss_Condition;

            ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateSuperFrameResult(thisSuperFrame);
        }

        /// <summary>
        /// Super-frame loss: board 1 scores, and the frame results mirror OnFrameLost.
        /// </summary>
        void OnSuperFrameLost(int thisSuperFrame)
        {
            Debug.Log("You lost this frame");

            int user_1 = 0;
            int user_2 = 1;

            thisSuperFrame--;
            GamePlayNotifier.instance.ShowNotifier(false, false, true, false);

            ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[user_2].totalScore++;
            ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[user_1].frame[thisSuperFrame].frameResult
                 = BotData.MatchCondition.Loss_Condition;

            ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[user_2].frame[thisSuperFrame].frameResult
                = BotData.MatchCondition.Win_Condition;

            ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateSuperFrameResult(thisSuperFrame);
        }

        /// <summary>
        /// Super-frame tie: both entries are marked tied and tieSuperFrames is counted; no total
        /// score changes.
        /// </summary>
        void OnSuperFrameTie(int thisSuperFrame)
        {
            Debug.Log("Super Frame is Tie");

            int user_1 = 0;
            int user_2 = 1;

            thisSuperFrame--;
            GamePlayNotifier.instance.ShowNotifier(false, false, false, true);

            ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[user_1].frame[thisSuperFrame].frameResult
                = BotData.MatchCondition.Tie_Condition;
            ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[user_2].frame[thisSuperFrame].frameResult
                = BotData.MatchCondition.Tie_Condition;
            ClassReferencesGamePlayModel.instance.ruleBoardScript.tieSuperFrames++;

            ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateSuperFrameResult(thisSuperFrame);
        }

        /// <summary>
        /// Starts a super-frame round. The match-status counter rises every round; the first round
        /// shows the super-shot notifier and the first scoreboard marker, and later rounds only the
        /// second marker.
        /// </summary>
        void OnSuperShot(int thisSuperFrame)
        {
            Debug.Log("Super Shot Phase");
            CurrentMatchStatus.instance.totalSuperShot +=1 ;
            
            // isSuperFrame on the match status tells the first round apart from later ones.
            if (!CurrentMatchStatus.instance.isSuperFrame)
            {
                CurrentMatchStatus.instance.isSuperFrame = true ;
                GamePlayNotifier.instance.ShowNotifier(true, false, false, false);
                ClassReferencesUIModel.instance.scoreBoardScript.ActiveSuperShot_1();
                
            }
            else
            {
                ClassReferencesUIModel.instance.scoreBoardScript.ActiveSuperShot_2();
            }
        }

        /// <summary>
        /// Increases the frame in modern system.
        /// </summary>
        void IncreaseFrame_ModernSystem()
        {
            // Closes a modern frame for both sides together. Frame indices advance, turns, chances
            // and standing-pin counts return to their starting values, and both scoreboard totals
            // are refreshed.
            frame_User_1++;
            frame_User_2++;
            turn_User_1 = 0;
            turn_User_2 = 0;
            playerChance_1 = 0;
            playerChance_2 = 0;
            // Each new frame starts with ten standing pins on both sides.
            totalRemainingPin_1 = 10;
            totalRemainingPin_2 = 10;
            PinSet.instance.ResetPinList_ModernSystem();
            ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateTotalInScoreBoard(0);
            ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateTotalInScoreBoard(1);
            // Checked after the counters advance, because it compares frame indices with
            // gameLength. It may also switch frameType to SuperFrame, so the notifier below
            // follows the new type.
            CheckForGameOver_Modern();

            // Normal frames announce the next frame number of the side that opened the match;
            // super frames announce the super-shot number whichever side opened.
            if(GameManager.CreateFactory().frameType == GameModel.FrameType.NormalFrame &&
                GameManager.CreateFactory().firstTurn == GameModel.FirstTurn.UserType_1)
            {
                GamePlayNotifier.instance.ShowFrameNotifier(frame_User_1);
            }
            else if (GameManager.CreateFactory().frameType == GameModel.FrameType.NormalFrame &&
                GameManager.CreateFactory().firstTurn == GameModel.FirstTurn.UserType_2)
            {
                GamePlayNotifier.instance.ShowFrameNotifier(frame_User_2);
            }
            else if (GameManager.CreateFactory().frameType == GameModel.FrameType.SuperFrame &&
                GameManager.CreateFactory().firstTurn == GameModel.FirstTurn.UserType_1)
            {
                GamePlayNotifier.instance.ShowSuperFrameNotifier(currentSuperShot);
            }
            else if (GameManager.CreateFactory().frameType == GameModel.FrameType.SuperFrame &&
                GameManager.CreateFactory().firstTurn == GameModel.FirstTurn.UserType_2)
            {
                GamePlayNotifier.instance.ShowSuperFrameNotifier(currentSuperShot);
            }
        }
        /// <summary>
        /// Legacy pin reset, driven by the throws allowed per frame; playerChance_1 already
        /// includes this throw. Example with 2 chances: the first throw takes 7 pins, so
        /// playerChance_1 is 1 and it is not a strike, and the 3 remaining pins stay. The second
        /// throw makes it 2, and the else branch resets the pins and the count.
        /// </summary>
        void ResetPinSetAndPlayerChace_LegacySystem(GameModel.ShotType thisShotType)
        {
            ClassReferencesGamePlayModel.instance.playerControllerScript.ResetPlayer();

            switch (totalNumberOfChance)
            {
                // One throw per frame: pins and count reset after every throw.
                case 1:
                    ResetPins();
                    playerChance_1 = 0;
                    break;

                case 2:
                    // A strike on the first throw clears the frame early, resetting the pins and
                    // the count.
                    if (playerChance_1 == 1)
                    {
                        if (thisShotType == GameModel.ShotType.Strike)
                        {
                            ResetPins();
                            playerChance_1 = 0;
                        }
                    }
                    else
                    {
                        ResetPins();
                        playerChance_1 = 0;
                        break;
                    }
                    break;

                // Three chances: a strike on throw one, or a spare or strike on throw two, resets
                // the pins while the count keeps going. Only after throw three are both the pins
                // and the count reset.
                case 3:
                    if (playerChance_1 == 1)
                    {
                        if (thisShotType == GameModel.ShotType.Strike)
                        {
                            ResetPins();
                        }
                    }
                    else if (playerChance_1 == 2)
                    {
                        if (thisShotType == GameModel.ShotType.Spare || thisShotType == GameModel.ShotType.Strike)
                        {
                            ResetPins();
                        }
                    }
                    else if (playerChance_1 == 3)
                    {
                        ResetPins();
                        playerChance_1 = 0;
                    }
                    break;
            }
        }

        // Reset UI and camera after a shot
        public void ResetAssets()
        {
            // Avatar settings
            if (controlType == ControlType.ControlType_4)
            {
                // Input and gestures are reset only for ControlType_4, the type ApplyControl_5
                // sets.
                ClassReferencesUIModel.instance.inputManagerScript.ResetInput();
                ClassReferencesUIModel.instance.gestureScript.ResetGesture();
            }

            // UI
            ClassReferencesUIModel.instance.uIViewScript.ResetUIViewForGameRunning();

            // Clears the stored throw values so the next throw starts from zero.
            ResetShotAttributes();

            ClassReferencesUIModel.instance.uIcontrollerScript.HideGameMessage();

            // Camera
            if (CameraController.instance)
                CameraController.instance.ResetCamera();

            // Avatar
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.ChangeAvatar();

            // Clears the dead-ball state before the next throw; the turn timer restarts right
            // after.
            Dead.instance.ResetDead();

            // Restart the timer for the time out feature
            ClassReferencesUIModel.instance.inputManagerScript.ResetTimer ();
        }
        #endregion

        #region RESET USER TYPE
        /// <summary>
        /// Passes the turn to the other side and switches the score display when the turn returns
        /// to whoever threw first. In two-sided games, bonus pins are checked after each switch.
        /// </summary>
        void ResetUserType()
        {
            Debug.Log("Reset User Type");

            if (GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                if (GetCurrentUser() == GameModel.CurrentUser.User_1)
                {
                    // Side 1 has just thrown, so side 2 is up. If side 2 opened the match, a new
                    // pair of throws begins and the scores switch.
                    SetCurrentUser_2();

                    if (GameManager.CreateFactory().firstTurn == GameModel.FirstTurn.UserType_2)
                    {
                        ClassReferencesUIModel.instance.gamePlayUIScript.SwitchScores();
                    }
                }
                else if (GetCurrentUser() == GameModel.CurrentUser.User_2)
                {
                    SetCurrentUser_1();

                    if (GameManager.CreateFactory().firstTurn == GameModel.FirstTurn.UserType_1)
                    {
                        ClassReferencesUIModel.instance.gamePlayUIScript.SwitchScores();
                    }

                    // Once side 2's frame index reaches one less than the bot's configured quit
                    // frame, the bot's quit behaviour is checked on each return to side 1.
                    // Example: with quitAfterFrameNumber 4, checks begin at frame index 3.
                    if (frame_User_2 >= ClassReferencesData.instance.botData.quitAlgorithm.quitAfterFrameNumber - 1)
                    {
                        BotQuitAlgorithm.instance.CheckForBotBehaviour();
                    }
                }

                BonusController.instance.CheckForBonusPins();
            }
            else if (GetGameType() == GameModel.GameType.MultiPlayer)
            {
                if (GetCurrentUser() == GameModel.CurrentUser.User_1)
                {
                    SetCurrentUser_2();

                    if (GameManager.CreateFactory().firstTurn == GameModel.FirstTurn.UserType_2)
                    {
                        ClassReferencesUIModel.instance.gamePlayUIScript.SwitchScores();
                    }
                }
                else if (GetCurrentUser() == GameModel.CurrentUser.User_2)
                {
                    SetCurrentUser_1();

                    if (GameManager.CreateFactory().firstTurn == GameModel.FirstTurn.UserType_1)
                    {
                        ClassReferencesUIModel.instance.gamePlayUIScript.SwitchScores();
                    }
                }

                BonusController.instance.CheckForBonusPins();
            }
            else if (GetGameType() == GameModel.GameType.SinglePlayer)
            {
                // Single player keeps side 1 as the current user. The scores switch after each
                // throw except during the tutorial at frame index 3.
                SetCurrentUser_1();

                if (GameManager.CreateFactory().isFTUE == true && frame_User_1 != 3)
                {
                    ClassReferencesUIModel.instance.gamePlayUIScript.SwitchScores();
                }
                else if(GameManager.CreateFactory().isFTUE == false)
                {
                    ClassReferencesUIModel.instance.gamePlayUIScript.SwitchScores();
                }
            }
        }
        #endregion

        #region GAME STATUS CHECK
        /// <summary>
        /// Runs after the reset. It shows the match-over view when the state is game over and the
        /// match is marked complete; while still running, it lowers the pins and applies the next
        /// thrower's ball.
        /// </summary>
        void CheckGameStatus()
        {
            if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameOver && isMatchCompleted == true)
            {
                ClassReferencesGamePlayModel.instance.gameViewScript.GameOverOnMatchOver();
            }
            else if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
            {
                PinSet.instance.MoveDown();

                if (GetCurrentUser() == GameModel.CurrentUser.User_1)
                {
                    // The local side's ball comes from its current stats.
                    ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.ApplyBallTierForUser(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
                }
                else if (GetCurrentUser() == GameModel.CurrentUser.User_2)
                {
                    // The opponent's ball is taken from its recorded shot, waiting for that record
                    // if it is not there yet.
                    CheckForOpponentStats();
                }
            }
        }

        /// <summary>
        /// Bot games check the AI controller's record for turn_User_2. Network games check the
        /// opponent database entry for the current frame and turn, where a recorded entry holds the
        /// string Y.
        /// </summary>
        void CheckForOpponentStats()
        {
            if (GetGameType() == GameModel.GameType.MultiPlayer_Bot && ArtificialIntelligenceController.instance.IsRecorded(turn_User_2))
            {
                SetStatsAndPinDown();
            }
            else if (GetGameType() == GameModel.GameType.MultiPlayer_Bot && !ArtificialIntelligenceController.instance.IsRecorded(turn_User_2))
            {
                StartCoroutine(WaitAndCheckOpponentStats());
            }
            else if (GetGameType() == GameModel.GameType.MultiPlayer && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame_User_2].turn[turn_User_2].isRecorded == "Y")
            {
                SetStatsAndPinDown();
            }
            else if (GetGameType() == GameModel.GameType.MultiPlayer && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame_User_2].turn[turn_User_2].isRecorded != "Y")
            {
                StartCoroutine(WaitAndCheckOpponentStats());
            }
        }

        /// <summary>
        /// Polls every 0.2 seconds of scaled time until the opponent's shot for the current turn is
        /// recorded, then applies its ball; a pause halts the polling.
        /// </summary>
        IEnumerator WaitAndCheckOpponentStats()
        {
            while (true)
            {
                if (GetGameType() == GameModel.GameType.MultiPlayer_Bot && ArtificialIntelligenceController.instance.IsRecorded(turn_User_2))
                {
                    break;
                }
                else if (GetGameType() == GameModel.GameType.MultiPlayer && GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame_User_2].turn[turn_User_2].isRecorded == "Y")
                {
                    break;
                }

                yield return new WaitForSeconds(0.2f);
            }

            SetStatsAndPinDown();
        }

        /// <summary>
        /// Applies the opponent's ball type and name for the current turn, taken from the AI
        /// controller for bots or from the recorded network shot.
        /// </summary>
        void SetStatsAndPinDown()
        {
            if (GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.ApplyBallTierForOpponent(ArtificialIntelligenceController.instance.GetBallType(turn_User_2), ArtificialIntelligenceController.instance.GetBallName(turn_User_2));
            }
            else if (GetGameType() == GameModel.GameType.MultiPlayer)
            {
                ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.ApplyBallTierForOpponent(GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame_User_2].turn[turn_User_2].shotRecordedState.ballType, GameStateRecorderControllerForOpponent.instance.gameRecordedDatabaseForOpponent.frame[frame_User_2].turn[turn_User_2].shotRecordedState.ballName);
            }
        }
        #endregion

        #region PLAYER TYPE WITH INPUT
        /// <summary>
        /// Sets the player type input.
        /// </summary>
        public void SetPlayerTypeInput()
        {
            // Gives input to the right source: the local player for side 1, bot input for side 2
            // in bot games, and network-driven input for side 2 in network games.
            if (GetGameType() == GameModel.GameType.SinglePlayer)
            {
                if (GetCurrentUser() == GameModel.CurrentUser.User_1)
                    ClassReferencesUIModel.instance.inputManagerScript.UserInput();
            }
            else if (GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                if (GetCurrentUser() == GameModel.CurrentUser.User_1)
                    ClassReferencesUIModel.instance.inputManagerScript.UserInput();
                else if (GetCurrentUser() == GameModel.CurrentUser.User_2)
                    ClassReferencesUIModel.instance.inputManagerScript.BotsInput();
            }
            else if (GetGameType() == GameModel.GameType.MultiPlayer)
            {
                if (GetCurrentUser() == GameModel.CurrentUser.User_1)
                {
                    ClassReferencesUIModel.instance.inputManagerScript.UserInput();
                }
                else if (GetCurrentUser() == GameModel.CurrentUser.User_2)
                {
                    ClassReferencesUIModel.instance.inputManagerScript.NetWorkBotsInput();
                }
            }
        }
        #endregion

        #region CHECK FOR SHOT TYPE
        /// <summary>
        /// Legacy scoring uses only pin set 1 and totalRemainingPin_1, whoever throws. Example:
        /// from 10 standing, 3 left gives 7 fallen and the counter becomes 3; if 1 then remains,
        /// the next throw scores 2. A gutter ball scores 0 without reading the pin list.
        /// </summary>
        public GameModel.ShotType CheckForShotTypeAndSubmitToScoreboard_LegacySystem()
        {
            if (GetShotType() == GameModel.ShotType.GutterBall)
            {
                RecordFallenPins(0);
                SubmitScore(0);
            }
            else
            {

                int remainingPins = 0;
                int fallenPins = 0;

                remainingPins = PinSet.instance.pinList_1.Count;
                fallenPins = totalRemainingPin_1 - remainingPins;
                totalRemainingPin_1 = remainingPins;

                RecordFallenPins(fallenPins);
                SubmitScore(fallenPins);
            }

            // Returns the shot type set on the model during the throw, which the reset methods use
            // for strike and spare decisions.
            return GameManager.CreateFactory().GetShotType();
        }
        
        /// <summary>
        /// Modern scoring keeps a separate pin set and standing-pin counter for each side, chosen
        /// by the current user, so each side's pins fall independently.
        /// </summary>
        public GameModel.ShotType CheckForShotTypeAndSubmitToScoreboard_ModernSystem()
        {
            if (GetShotType() == GameModel.ShotType.GutterBall)
            {
                RecordFallenPins(0);
                SubmitScore(0);
            }
            else
            {
                int remainingPins = 0;
                int fallenPins = 0;

                if (GetCurrentUser() == GameModel.CurrentUser.User_1)
                {
                    remainingPins = PinSet.instance.pinList_1.Count;
                    fallenPins = totalRemainingPin_1 - remainingPins;
                    totalRemainingPin_1 = remainingPins;
                }
                else if (GetCurrentUser() == GameModel.CurrentUser.User_2)
                {
                    remainingPins = PinSet.instance.pinList_2.Count;
                    fallenPins = totalRemainingPin_2 - remainingPins;
                    totalRemainingPin_2 = remainingPins;
                }

                RecordFallenPins(fallenPins);
                SubmitScore(fallenPins);
            }

            return GameManager.CreateFactory().GetShotType();
        }

        /// <summary>
        /// Writes the fallen count to board 0 or 1 at that side's frame and turn. For side 1, the
        /// tutorial controller is told about the throw first when it exists.
        /// </summary>
        void SubmitScore(int fallenPin)
        {
            if (GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                if (FTUEController.instance)
                {
                    FTUEController.instance.OnShotResult(fallenPin, GetShotType());
                }

                ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.SubmitScore(0, frame_User_1, turn_User_1, fallenPin);
            }
            else if (GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.SubmitScore(1, frame_User_2, turn_User_2, fallenPin);
            }
        }

        public GameModel.ShotType GetShotType()
        {
            return GameManager.CreateFactory().GetShotType();
        }
        #endregion

        #region RESET PINS
        /// <summary>
        /// Legacy reset: restores ten standing pins for side 1 and resets pin set 1, raising the
        /// reset event before the pin set resets.
        /// </summary>
        public void ResetPins()
        {
            totalRemainingPin_1 = 10;

            EventManager.OnPinCheckForResetAll();

            PinSet.instance.ResetPinSet_1();
        }

        /// <summary>
        /// Resets only the current side's pin set; the callers switch the user before calling this.
        /// </summary>
        void ResetPins_ModernSystem()
        {
            if (GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                PinSet.instance.ResetPinSet_1_ModernSystem();
            }
            else if (GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                PinSet.instance.ResetPinSet_2_ModernSystem();
            }
        }
        #endregion

        #region GAME START AND END

        /// <summary>
        /// Prepares a new match. It ends any super-frame mode left from the previous match, clears
        /// completion, spawns the match-status object, raises the frame rate, and sets the rule
        /// engine and analytics by game type and tutorial state.
        /// </summary>
        public void StartGame()
        {
            Debug.Log("Start Game");

            //Reset Super Frame On Match Over
            GameManager.CreateFactory().frameType = GameModel.FrameType.NormalFrame ;
            // A fresh match is not complete, so CheckGameStatus shows no result until a game-over
            // check sets this again.
            isMatchCompleted = false;

            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.ChangeAvatar();
 
            GC.Collect();

            // Counts matches started since this controller was created; ReloadGame does not reset
            // it.
            NumberOfContinousMatches += 1;

            // EndGame destroys this object through currentMatchStatusObject.
            currentMatchStatusObject = ObjectGenerator.GenerateObject("Environment/Current Match Status");
            
            Application.targetFrameRate = ApplicationManager.instance.FPS_GamePlay;

            ServerDatabase.instance.UpdateGameDataOnDatabaseAtGameStart();

            GameManager.CreateFactory().SetGameResultType_NoType();
            
            // Pins, ball tier and opponent packets are set up over the next frames in
            // WaitAndStartGame.
            StartCoroutine(WaitAndStartGame());

            // Tutorial practice and plain practice both force the legacy rule engine. A tutorial
            // first match against an opponent completes the tutorial and adds a no-interaction
            // canvas.
            if (GetGameType() == GameModel.GameType.SinglePlayer && GameManager.CreateFactory().isFTUE == true)
            {
                Debug.Log("Practice mode in FUTE");
                AIEngineDatabaseReferences.gameType = AIEngineDatabase.DatabaseType.Normal_Game;
                ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine = BallStatsZone.RuleEngine.Legacy;
            }
            else if (GetGameType() != GameModel.GameType.SinglePlayer && GameManager.CreateFactory().isFTUE_First_Match == true)
            {
                Debug.Log("Gameplay mode in FUTE firts match");

                if(GoogleAnalyticsV4.instance != null)
                {
                    GoogleAnalyticsV4.instance.LogScreen("GamePlay Screen");
                }

                CurrentMatchStatus.instance.isFTUE_First_Match = true;
                // Clears the tutorial flags and syncs before the match is played.
                CompleteFTUE();
                
                ObjectGenerator.GenerateUI("UI/Canvas No Interaction");
            }
            else if (GetGameType() == GameModel.GameType.SinglePlayer && GameManager.CreateFactory().isFTUE == false)
            {
                Debug.Log("Practice mode");
                AIEngineDatabaseReferences.gameType = AIEngineDatabase.DatabaseType.Normal_Game;

                if (GoogleAnalyticsV4.instance != null)
                {
                    GoogleAnalyticsV4.instance.LogScreen("PracticeMode GamePlay Screen");
                }

                ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine = BallStatsZone.RuleEngine.Legacy;
            }
            else if (GetGameType() != GameModel.GameType.SinglePlayer)
            {
                if(GoogleAnalyticsV4.instance != null)
                {
                    GoogleAnalyticsV4.instance.LogScreen("Game Started");
                }

                // For the first five matches, a numbered start event is logged; for example, Match
                // 3 Started when TotalMatches is 3.
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches <= 5)
                {
                    DashboardManager.Instance.AnalyticsScreenEvent("Match " + DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches.ToString() + " Started");
                    GoogleAnalyticsV4.instance.LogScreen("Match " + DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches.ToString() + " Started");
                }

                if (GoogleAnalyticsV4.instance != null)
                {
                    GoogleAnalyticsV4.instance.LogScreen("GamePlay Screen");
                }

                Debug.Log("Gameplay mode");
            }    

            GC.Collect();

            // Camera placement is the last step, after the mode has been set.
            if (CameraController.instance)
                CameraController.instance.SetCameraPosition();
        }

        /// <summary>
        /// Closes the match: result frame rate, end-of-match database update and removal of the
        /// match-status object. frameType returns to NormalFrame so that a super-frame ending does
        /// not carry into the next match.
        /// </summary>
        public void EndGame()
        {
            Debug.Log("End Game");

            Application.targetFrameRate = ApplicationManager.instance.FPS_GameResult;

            ServerDatabase.instance.UpdateGameDataOnDatabaseAtGameEnd();

            if(currentMatchStatusObject)
              Destroy(currentMatchStatusObject);

            // The single-player recorder object is destroyed only in single-player games.
            if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.GSRC_User && GetGameType() == GameModel.GameType.SinglePlayer)
                Destroy(ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.GSRC_User);
			
            if (GetGameType() != GameModel.GameType.SinglePlayer && GameManager.CreateFactory().isFTUE_First_Match == false)
            {
                Debug.Log("Gameplay mode");
            }

            GC.Collect();

            GameManager.CreateFactory().frameType = GameModel.FrameType.NormalFrame;
        }

        /// <summary>
        /// Spreads match setup over several frames. Gameplay audio starts; after one frame the pins
        /// lower; after another the ball tier is applied; then match totals, opponent packets, the
        /// ball list and toasts are updated and the turn timer restarts.
        /// </summary>
        IEnumerator WaitAndStartGame()
        {
            AudioManager.instance.ChangeAudioForGameplay();

            // Waiting for the end of the frame lets StartGame finish before the pins move.
            yield return new WaitForEndOfFrame();

            PinSet.instance.MoveDown();
            yield return new WaitForEndOfFrame();
            ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.ApplyBallTierForUserAtGameStart(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);

            AIAlgorithm.instance.UpdateTotalMatches();

            SendGameDataPacketsToOpponent();

            BallChargeDetectorForUser.instance.UpdateBallListForGameplay();
            SingletonFB<FBToastCanvas>.Instance.ResetDataAtGameStart();

            // The rival search ends once a match starts.
            isRivalFound = false;

            ClassReferencesUIModel.instance.inputManagerScript.ResetTimer ();
        }
        #endregion

        #region GAME DATA PACKET HANDLER
        /// <summary>
        /// Sends the chosen bonus pins and the jackpot data to the opponent at match start.
        /// </summary>
        void SendGameDataPacketsToOpponent()
        {
            BonusController.instance.SelectAndSendBonusPins();
            JackpotManager.Instance.SendJackpotToOpponent();
        }
        #endregion

        #region SET USER - 1 | 2
        /// <summary>
        /// Sets the current user.
        /// </summary>
        public void SetCurrentUser()
        {
            // Decides who throws first; the local player always holds my-user type 1. Single
            // player starts with the local side. Bot games roll against a configured percentage.
            // Network games let a second-priority player wait unless parallel first turns are
            // enabled.
            SetMyUserType_1();

            if (GetGameType() == GameModel.GameType.SinglePlayer)
            {
                SetMyFirstTurn();
            }
            else if (GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                // Random.Range with int bounds excludes the upper bound, so values run from 0 to
                // 99 and the test passes for probability + 1 of the 100 values. With 50, the local
                // side goes first 51 percent of the time.
                int percentage = UnityEngine.Random.Range(0, 100);

                if (percentage <= ClassReferencesData.instance.botData.commonData.probabilityToMyFirstTurn)
                {
                    SetMyFirstTurn();
                }
                else
                {
                    SetOpponentFirstTurn_Bot();
                }
            }
            else if (GetGameType() == GameModel.GameType.MultiPlayer)
            {
                // Only a second-priority player with parallel first turns turned off lets the
                // opponent start.
                if (ClassReferencesData.instance.botData.commonData.parallelFirstTurnForRealPlayers == false && MyStats.instance.playerPriority == PlayerStats.PlayerPriority.Second)
                {
                    SetOpponentFirstTurn_RealPlayer();
                }
                else
                {
                    SetMyFirstTurn();
                }
            }
        }

        /// <summary>
        /// Last first-turn choice; each of the three first-turn setters writes it.
        /// </summary>
        public GameModel.FirstTurn previousTurn;

        /// <summary>
        /// Sets my first turn.
        /// </summary>
        void SetMyFirstTurn()
        {
            // Side 1 opens: human user type, first turn stored in the model, and rule board 1
            // activated if the rule board exists.
            SetCurrentUser_1();
            SetUserTypeHuman();

            GameManager.CreateFactory().firstTurn = GameModel.FirstTurn.UserType_1;

            previousTurn = GameModel.FirstTurn.UserType_1;

            turnSelectedCount += 1;

            if (ClassReferencesGamePlayModel.instance.ruleBoardScript)
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ActiveRuleBoard(1);
        }

        /// <summary>
        /// The bot opens: side 2 becomes current with bot type, the first turn is stored, and rule
        /// board 2 is activated.
        /// </summary>
        void SetOpponentFirstTurn_Bot()
        {
            SetCurrentUser_2();
            SetUserTypeBot();

            GameManager.CreateFactory().firstTurn = GameModel.FirstTurn.UserType_2;

            previousTurn = GameModel.FirstTurn.UserType_2;

            turnSelectedCount += 1;

            if (ClassReferencesGamePlayModel.instance.ruleBoardScript)
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ActiveRuleBoard(2);
        }

        /// <summary>
        /// Same as the bot version; the network opponent also runs as bot type, with its input
        /// arriving over the network.
        /// </summary>
        void SetOpponentFirstTurn_RealPlayer()
        {
            SetCurrentUser_2();
            SetUserTypeBot();

            GameManager.CreateFactory().firstTurn = GameModel.FirstTurn.UserType_2;

            previousTurn = GameModel.FirstTurn.UserType_2;

            turnSelectedCount += 1;

            if (ClassReferencesGamePlayModel.instance.ruleBoardScript)
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ActiveRuleBoard(2);
        }
        #endregion

        #region SET FRAME AND TURN
        /// <summary>
        /// Turn increase after every shot.
        /// </summary>
        public void IncreaseTurn()
        {
            // Legacy turn step: the current side's turn index rises, and reaching
            // totalNumberOfChance closes the frame. Example with 2 chances: 0 to 1 stays in the
            // frame, and 1 to 2 calls IncreaseFrame.
            if (GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                turn_User_1++;

                if (turn_User_1 > totalNumberOfChance - 1)
                {
                    IncreaseFrame();
                }
            }
            else if (GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                turn_User_2++;

                if (turn_User_2 > totalNumberOfChance - 1)
                {
                    IncreaseFrame();
                }
            }
        }

        /// <summary>
        /// Frame increase after 2 or 3 turn based on the game mode.
        /// </summary>
        public void IncreaseFrame()
        {
            // Legacy frame step for the current side, followed by the user switch, the game-over
            // check and the chance-count reset, in that order.
            if (GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                frame_User_1++;
                turn_User_1 = 0;

                // The tutorial is notified once the first frame is done.
                if (GameManager.CreateFactory().isFTUE == true)
                {
                    if(frame_User_1 == 1)
                    {
                        FTUEController.instance.OnOneFrameCompleted();
                    }
                }

                if (GetGameType() == GameModel.GameType.SinglePlayer)
                {
                    if (GameManager.CreateFactory().frameType == GameModel.FrameType.NormalFrame)
                    {
                        GamePlayNotifier.instance.ShowFrameNotifier(frame_User_1);
                    }
                }
                else if (GameManager.CreateFactory().frameType == GameModel.FrameType.NormalFrame && GameManager.CreateFactory().firstTurn == GameModel.FirstTurn.UserType_2)
                {
                    GamePlayNotifier.instance.ShowFrameNotifier(frame_User_2);
                }
            }
            else if (GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                frame_User_2++;
                turn_User_2 = 0;

                // In two-sided games, the frame notifier appears when the side that threw second
                // finishes its frame, and it shows the opener's frame number.
                if (GameManager.CreateFactory().frameType == GameModel.FrameType.NormalFrame && GameManager.CreateFactory().firstTurn == GameModel.FirstTurn.UserType_1)
                {
                    GamePlayNotifier.instance.ShowFrameNotifier(frame_User_1);
                }
            }

            // Switches the user before the game-over check.
            ResetUserType();
            CheckForGameOver_Legacy();
            // The frame is over, so any extra chance granted for it ends.
            totalNumberOfChance = defaultPlayerChance;
        }

        /// <summary>
        /// Checks for game over in case of legacy system.
        /// </summary>
        void CheckForGameOver_Legacy()
        {
            // Frames must equal gameLength exactly, and two-sided games need both sides there. In
            // single player with automation testing, the board and the first side's counters reset
            // and play continues instead of ending.
            if (GetGameType() == GameModel.GameType.SinglePlayer && automationTesting == true && frame_User_1 == gameLength)
            {
                ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.ResetBoard();
                turn_User_1 = 0;
                frame_User_1 = 0;
            }
            else if (GetGameType() == GameModel.GameType.SinglePlayer && frame_User_1 == gameLength)
            {
                isMatchCompleted = true;
                GameOver();
            }
            else if (GetGameType() == GameModel.GameType.MultiPlayer && frame_User_1 == gameLength && frame_User_2 == gameLength)
            {
                isMatchCompleted = true;
                CurrentMatchStatus.instance.isGameCompletedOnMySide = true;

                GameOver();
                // Network games tell the opponent that the match finished on this side.
                ServerDataController.instance.SendData(ServerDataController.instance.CreateChatDataPacketForGamePlayScreen("GameCompletedOnOpponentSide"));
            }
            else if (GetGameType() == GameModel.GameType.MultiPlayer_Bot && frame_User_1 == gameLength && frame_User_2 == gameLength)
            {
                isMatchCompleted = true;
                CurrentMatchStatus.instance.isGameCompletedOnMySide = true;

                GameOver();
            }
        }

        void CheckForGameOver_Modern()
        {
            // Frame wins needed for an early finish, out of the frames not tied: (gameLength -
            // tieFrames) / 2 + 1 with integer division. Example: 5 frames with 1 tie gives 4 / 2 +
            // 1 = 3, and 5 frames with no ties gives 2 + 1 = 3.
            int scoreToWin = ((gameLength - ClassReferencesGamePlayModel.instance.ruleBoardScript.tieFrames) / 2) + 1;

            // Uses >= rather than the legacy ==, because frame indices keep rising through super
            // frames.
            if (GetGameType() == GameModel.GameType.SinglePlayer && automationTesting == true && frame_User_1 >= gameLength)
            {
                ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.ResetBoard();
                turn_User_1 = 0;
                frame_User_1 = 0;
            }
            else if (GetGameType() == GameModel.GameType.SinglePlayer && frame_User_1 >= gameLength)
            {
                isMatchCompleted = true;
                GameOver();
            }
            else if (GetGameType() == GameModel.GameType.MultiPlayer && frame_User_1 >= gameLength && frame_User_2 >= gameLength)
            {
                // After all regulation frames, a tie in total score starts another super frame
                // until currentSuperShot passes totalSuperShot; any other result ends the match.
                if (MyStats.instance.totalScore == RivalProfile.instance.totalScore)
                {
                    currentSuperShot += 1;
                    if (currentSuperShot > totalSuperShot)
                    {
                        GameOverWithMultiplyer();
                    }
                    else
                    {
                        GameManager.CreateFactory().frameType = GameModel.FrameType.SuperFrame;
                        OnSuperShot(currentSuperShot);
                    }

                }
                else
                {
                    GameOverWithMultiplyer();
                }
            }
            else
            {

                // Before all frames are played, a network match ends early once either total
                // reaches scoreToWin.
                if (GetGameType() == GameModel.GameType.MultiPlayer &&
                    (MyStats.instance.totalScore >= scoreToWin || RivalProfile.instance.totalScore >= scoreToWin))
                {
                    GameOverWithMultiplyer();
                }
                else if (GetGameType() == GameModel.GameType.MultiPlayer_Bot && frame_User_1 >= gameLength && frame_User_2 >= gameLength)
                {
                    // Bot games follow the same rule: at full length a tie goes to super frames
                    // and any other result ends the match, with an early finish once either total
                    // reaches scoreToWin.
                    if (MyStats.instance.totalScore == RivalProfile.instance.totalScore)
                    {
                        currentSuperShot += 1;
                        if (currentSuperShot > totalSuperShot)
                        {
                            GameOverWithBot();
                        }
                        else
                        {
                            GameManager.CreateFactory().frameType = GameModel.FrameType.SuperFrame;
                            OnSuperShot(currentSuperShot);
                        }

                    }
                    else
                    {
                        GameOverWithBot();
                    }
                }
                else if (GetGameType() == GameModel.GameType.MultiPlayer_Bot && (MyStats.instance.totalScore >= scoreToWin
                    || RivalProfile.instance.totalScore >= scoreToWin))
                {
                    GameOverWithBot();
                }
            }
        }

        /// <summary>
        /// Ends a network match: completion flags are set, the game goes over, and a chat packet
        /// tells the opponent.
        /// </summary>
        void GameOverWithMultiplyer()
        {
            isMatchCompleted = true;
            CurrentMatchStatus.instance.isGameCompletedOnMySide = true;
            GameOver();
            ServerDataController.instance.SendData(ServerDataController.instance.CreateChatDataPacketForGamePlayScreen("GameCompletedOnOpponentSide"));
        }

        /// <summary>
        /// Ends a bot match; no packet is sent.
        /// </summary>
        void GameOverWithBot()
        {
            isMatchCompleted = true;
            CurrentMatchStatus.instance.isGameCompletedOnMySide = true;
            GameOver();
        }

        /// <summary>
        /// Grants one more throw in the current legacy frame; IncreaseFrame restores the default
        /// afterwards.
        /// </summary>
        public void IncreaseTotalNumberOfChance()
        {
            totalNumberOfChance++;
        }
        #endregion

        #region RECORD AND SEND USER THROW ATTRIBUTES
        /// <summary>
        /// Records the user force.
        /// </summary>
        /// <param name="userForce">User force.</param>
        [HideInInspector]
        public float finalUserForce;

        /// <summary>
        /// Captures only the local side's throw. The position comes from the avatar's x, the stored
        /// angle is re-sent to the recorder, the force is kept, and the force bar shows it as a
        /// percentage of the input manager's range.
        /// </summary>
        public void RecordUserForce(float userForce)
        {
            if (GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                ResetStatsMessages();
                RecordThrowPosition(ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatar.transform.position.x);
                // Passes the angle already held in finalShotAngle, so the recorder gets it again
                // under this throw's frame and turn.
                RecordShotAngle(finalShotAngle);

                finalUserForce = userForce;

                ClassReferencesUIModel.instance.uIcontrollerScript.ShowForceBarFeedback(ClassReferencesUIModel.instance.inputManagerScript.GetUserForceRatioInPercentage(userForce));
            }
        }

        /// <summary>
        /// Records the user force for automation testing. So that ball can go with force.
        /// </summary>
        /// <param name="userForce">User force.</param>
        public void RecordUserForceForAutomationTesting(float userForce)
        {
            finalUserForce = userForce;

            // The force bar fill here is the force divided by the gesture's maximum acceleration;
            // for example, 5 against a maximum of 20 gives 0.25.
            ClassReferencesUIModel.instance.uIcontrollerScript.ShowForceBarFeedback(userForce / ClassReferencesUIModel.instance.gestureScript.maxAcceleratoin);
        }

        /// <summary>
        /// Records the user spin.
        /// </summary>
        /// <param name="userSpin">User spin.</param>
        [HideInInspector]
        public float finalUserSpin;

        /// <summary>
        /// Side 1 only: the spin is kept for the throw attributes, copied to shotSpin and written
        /// to the recorder for the current frame and turn.
        /// </summary>
        public void RecordUserSpin(float userSpin)
        {
            if (GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                finalUserSpin = userSpin;
                this.shotSpin = userSpin;

                GameStateRecorderController.instance.UpdateShotSpin(frame_User_1, turn_User_1, userSpin);
            }
        }

        /// <summary>
        /// Side force is only sent to the recorder, not stored on this controller.
        /// </summary>
        public void RecordSideForce(float thisSideForce)
        {
            if (GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                GameStateRecorderController.instance.UpdateSideForce(frame_User_1, turn_User_1, thisSideForce);
            }
        }

        /// <summary>
        /// Records the shot angle.
        /// </summary>
        /// <param name="thisShotAngle">This shot angle.</param>
        private float finalShotAngle;

        /// <summary>
        /// Side 1 only: the angle is stored, mirrored into shotAngle and recorded for the current
        /// frame and turn.
        /// </summary>
        public void RecordShotAngle(float thisShotAngle)
        {
            if (GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                finalShotAngle = thisShotAngle;
                this.shotAngle = thisShotAngle;

                GameStateRecorderController.instance.UpdateShotAngle(frame_User_1, turn_User_1, thisShotAngle);
            }
        }

        /// <summary>
        /// Records the throw force.
        /// </summary>
        /// <param name="throwForce">Throw force.</param>
        private float finalThrowForce;

        /// <summary>
        /// These setters also ignore side 2, so an opponent's throw never overwrites the local
        /// values.
        /// </summary>
        public void RecordThrowForce(float throwForce)
        {
            if (GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                finalThrowForce = throwForce;
            }
        }

        /// <summary>
        /// Records the position of the throw.
        /// </summary>
        /// <param name="throwPosition">Throw position.</param>
        private float finalThrowPosition;

        public void RecordThrowPosition(float throwPosition)
        {
            if (GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                finalThrowPosition = throwPosition;
            }
        }

        /// <summary>
        /// Records the spin.
        /// </summary>
        /// <param name="spin">Spin.</param>
        private float finalSpin;

        public void RecordSpin(float spin)
        {
            if (GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                finalSpin = spin;
            }
        }

        /// <summary>
        /// Records the final attributes.
        /// </summary>
        private string finalResult;

        /// <summary>
        /// Sets the result only while turn_User_1 is 0: X when all ten pins fall, otherwise the
        /// count as text, so 7 becomes "7".
        /// </summary>
        void RecordFallenPins(int fallenPins)
        {
            if (turn_User_1 == 0 && fallenPins == 10)
            {
                finalResult = "X";

                UpdateThrowAttributes();
            }
            else if (turn_User_1 == 0 && fallenPins != 10)
            {
                finalResult = fallenPins.ToString();

                UpdateThrowAttributes();
            }
        }

        public void UpdateThrowAttributes()
        {
        }

        /// <summary>
        /// Posts the stored throw attributes as a form and logs either the error or a success
        /// message; the F format gives two decimals and F1 gives one.
        /// </summary>
        IEnumerator SendThrowAttributes()
        {
            WWWForm form = new WWWForm();
            form.AddField("EmailID", StringConstant.DEVICE_ID);
            form.AddField("DateTime", DateTime.Now.ToString());
            form.AddField("AvatarPosition", this.finalThrowPosition.ToString("F"));
            form.AddField("BallSpinType", "Tier " + ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.ballTier.ToString());
            form.AddField("UserForce", this.finalUserForce.ToString("F"));
            form.AddField("NetForce", this.finalThrowForce.ToString("F1"));
            form.AddField("UserSpin", this.finalUserSpin.ToString("F"));
            form.AddField("NetSpin", this.finalSpin.ToString("F1"));
            form.AddField("ShotAngle", this.finalShotAngle.ToString("F1"));
            form.AddField("Result", this.finalResult);
            form.AddField("Action", "PUT");

            string postDataUrl = "http://testing-env.example/b/data";

            WWW download = new WWW(postDataUrl, form);

            yield return download;

            if (!string.IsNullOrEmpty(download.error))
            {
                print("Error downloading: " + download.error);
            }
            else
            {
                Debug.Log("Throw Attributes Data Sent");
            }
        }

        /// <summary>
        /// Zeroes every stored throw value and the shot properties so nothing carries from one
        /// throw to the next; ReloadGame and ResetAssets call it.
        /// </summary>
        void ResetShotAttributes()
        {
            // Reset Shot attributes for sending to server
            finalUserForce = finalUserSpin = 0;
            finalThrowPosition = finalThrowForce = finalSpin = finalShotAngle = 0;
            finalResult = string.Empty;

            this.tweakDistance = 0f;
            this.swipeVelocity = 0f;
            this.shotAngle = 0f;
            this.shotSpinPosition = 0f;
            this.isTimeOut = false;
            this.shotSpin = 0f;
        }
        #endregion

        #region RESET GAME STATS IN UI
        public void ResetStatsMessages()
        {
        }
        #endregion

        #region USER IS READY TO THROW
        /// <summary>
        /// Runs at the moment of release. It clears the value texts, shows the shot force, checks
        /// the sensitivity zone and starts the avatar's throw, then does side-specific work and
        /// silences the remaining-time sound.
        /// </summary>
        public void PlayerIsReadyToThrowBall(float thisShotForce)
        {
            Text Value12 = ClassReferencesUIModel.instance.canvasGamePlayScript.value_1;
            // The chained assignment empties all six value texts in one statement before value_4
            // is set again with the force.
            ClassReferencesUIModel.instance.canvasGamePlayScript.value_6.text = ClassReferencesUIModel.instance.canvasGamePlayScript.value_5.text = ClassReferencesUIModel.instance.canvasGamePlayScript.value_4.text = ClassReferencesUIModel.instance.canvasGamePlayScript.value_3.text = ClassReferencesUIModel.instance.canvasGamePlayScript.value_2.text = Value12.text = string.Empty;
            ClassReferencesUIModel.instance.canvasGamePlayScript.value_4.text = thisShotForce.ToString();

            InputController.instance.CheckForSenstivityZone(thisShotForce);

            if (CanvasNoInteraction.instance)
                CanvasNoInteraction.instance.HideFlickAnimation();

            ClassReferencesGamePlayModel.instance.bowlingAvatarScript.PlayerIsReadyToThrowBall();

            // For the local side: settings and chat close, a ball charge is deducted, ball change
            // and the direction indicator are locked, any toast is removed and the spin guide line
            // is shown.
            if (GetCurrentUser() == GameModel.CurrentUser.User_1)
            {
                ClassReferencesUIModel.instance.gamePlayUIScript.CloseSettings();

                if(ChatManager.instance != null)
                    ChatManager.instance.CloseChat();
                BallChargeDetectorForUser.instance.AddBallToGamePlayToUser_ChargeDeduction(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
                ClassReferencesUIModel.instance.gamePlayUIScript.changeBall.gameObject.SetActive(false);

                if (FTUEController.instance)
                {
                    FTUEController.instance.OnFlick();
                }

                ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.canMove = false;

                if (GamePlayInfoToast.instance)
                {
                    GamePlayInfoToast.instance.DestroyToast();
                }

                ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.ShowSpinGuideLine();
            }
            else if (GetCurrentUser() == GameModel.CurrentUser.User_2 && GetGameType() == GameModel.GameType.MultiPlayer)
            {
                // A network opponent's ball is added using its current ball; a bot uses the dummy
                // ball from the rival profile.
                BallChargeDetectorForUser.instance.AddBallToGamePlayToOpponent(RivalProfile.instance.currentUsingBallType, RivalProfile.instance.currentUsingBallName);
            }

            else if (GetCurrentUser() == GameModel.CurrentUser.User_2 && GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                BallChargeDetectorForUser.instance.AddBallToGamePlayToOpponent(RivalProfile.instance.dummyBallTypeForBot, RivalProfile.instance.dummyBallNameForBot);
            }
            AudioManager.instance.TurnOffRemainingTimeAudio();
        }
        #endregion

        #region Update AI Engine Database
        public void UpdateAIEngineDatabase()
        {
        }
        #endregion

        #region Complete FTUE
        /// <summary>
        /// Ends the tutorial: both model flags and the stored tutorial stat are cleared, then
        /// everything is synced through SyncAll.
        /// </summary>
        public void CompleteFTUE()
        {
            GameManager.CreateFactory().isFTUE = false;
            GameManager.CreateFactory().isFTUE_First_Match = false;
            DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE = 0;
            isFTUEStarted = false;
            Debug.Log("CompleteFTUE");

            ApplicationManager.instance.SyncAll();
        }
        #endregion
            
        //For Testing
        public static string controlMessage = "Control_1";
        public enum ControlType
        {
            ControlType_1,
            ControlType_4
        }
    }
}
