/*
 * A paused in-game tuning panel that shows gameplay and input settings and lets buttons step each
 * one up or down. It reads and writes values owned by shared singletons
 * (ClassReferencesGamePlayModel.instance, ClassReferencesUIModel.instance, Platform.instance) and
 * by static flags on InputManager and GameController. After each change the matching label is
 * rewritten, usually by reading the value back from its owner. Some changes are saved to
 * PlayerPrefs under keys held by LocalDatabase.instance, while others exist only at runtime. Start
 * pauses the game and fills the labels through SetView, CloseGameCustom resumes the game and
 * destroys the panel, and ButtonDefaultSettings resets the values and calls SetView again.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling;

namespace Com.Quavovel.Bowling.GameUI
{
    public class GameCustom : MonoBehaviour
    {
        /// <summary>
        /// Labels assigned in the inspector. Each one is filled by SetView and rewritten by the
        /// step methods for its value.
        /// </summary>
        public UILabel ballMass;
        public UILabel ballSpin;
        public UILabel ballMaxSpeed;
        public UILabel
        ballSideForce;

        public UILabel pinMass;
        /// <summary>
        /// Shows the oil part's last position as a world z value, not the slider's 0 to 1 fraction.
        /// </summary>
        public UILabel oilPartMessage;
        public UILabel spinOffsetMessage;
        public UILabel minimumSpinInX;
        public UILabel maximumSpinInX;
        public UILabel minimumForceInX;
        public UILabel maximumForceInX;
        public UILabel slowMotionSpeed;
        /// <summary>
        /// Shows the spin guideline length as a count. spinGuildeLineMessage below is a different
        /// label that shows the on/off state set by ShowCurve.
        /// </summary>
        public UILabel spinGuideLineMessage;
        public UILabel guideLine;
        public UILabel minSpinRotation;
        public UILabel spinTransitionMessage;

        /// <summary>
        /// Slider value is a 0 to 1 fraction of the platform length, measured from
        /// platformStartPoint's z.
        /// </summary>
        public UISlider oilPartSlider;
        /// <summary>
        /// Hidden while InputManager.freeDirectionMode is true, both in SetView and in
        /// ButtonFreeDirectoinMode.
        /// </summary>
        public GameObject buttonSpinMode;

        /// <summary>
        /// World z computed from the slider in OnOilPartSliderValueChange. It is only held between
        /// computing it and checking it against the limit.
        /// </summary>
        float oilPartValue;

        public UILabel spinGuildeLineMessage;
        public UILabel spinModeMessage;
        public UILabel dirctionModeMessage;

        /// <summary>
        /// Static, so the on/off state outlives this panel after CloseGameCustom destroys it. Only
        /// ShowCurve changes it here.
        /// </summary>
        public static bool hideAllSpinGuideLine;


        public void Awake ()
        {
            // Snaps the panel to the tween's start position before the first frame. Needs a
            // TweenPosition on the same GameObject, otherwise GetComponent returns null and this
            // line throws.
            transform.position = GetComponent<TweenPosition>().from;
        }

        // Use this for initialization
        public void Start ()
        {
            // Pauses before filling the labels, so the panel is used while play is stopped.
            // CloseGameCustom undoes this with GameRunning.
            ClassReferencesGamePlayModel.instance.gameControllerScript.GamePause ();

            SetView ();
        }

        public void IncreaseBallMass ()
        {
            // Steps mass by 1 with no bound checked here. The label reads the value back through
            // the getter, so it shows whatever SetBallMass stored.
            float tempMass = ClassReferencesGamePlayModel.instance.playerControllerScript.GetBallMass ();
            tempMass = tempMass+1;
            ClassReferencesGamePlayModel.instance.playerControllerScript.SetBallMass (tempMass);
            ballMass.text = ClassReferencesGamePlayModel.instance.playerControllerScript.GetBallMass ().ToString ();

        }

        public void DecreaseBallMass ()
        {
            // Steps mass down by 1 with no lower bound checked in this method, for example from 1
            // to 0.
            float tempMass = ClassReferencesGamePlayModel.instance.playerControllerScript.GetBallMass ();
            tempMass = tempMass-1;
            ClassReferencesGamePlayModel.instance.playerControllerScript.SetBallMass (tempMass);
            ballMass.text = ClassReferencesGamePlayModel.instance.playerControllerScript.GetBallMass ().ToString ();

        }

        public void IncreaseBallSpin ()
        {
            float tempSpin = ClassReferencesGamePlayModel.instance.playerControllerScript.GetSpin ();
            // The bound is checked before adding, so spin can pass 5 once, for example 4.95
            // becomes 5.05. At 5.05 nothing changes and the label is left as it is.
            if (tempSpin < 5f) {
                tempSpin = tempSpin + 0.1f;
                ClassReferencesGamePlayModel.instance.playerControllerScript.SetSpin (tempSpin);
                ballSpin.text = ClassReferencesGamePlayModel.instance.playerControllerScript.GetSpin ().ToString ();
            } 

        }

        public void DecreaseBallSpin ()
        {
            float tempSpin = ClassReferencesGamePlayModel.instance.playerControllerScript.GetSpin ();
            // Same pattern with a floor of 1: 1.05 becomes 0.95, and after that further presses do
            // nothing.
            if (tempSpin > 1f) {
                tempSpin = tempSpin - 0.1f;
                ClassReferencesGamePlayModel.instance.playerControllerScript.SetSpin (tempSpin);
                ballSpin.text = ClassReferencesGamePlayModel.instance.playerControllerScript.GetSpin ().ToString ();
            } 

        }

        public void IncreasePinMass ()
        {
            // Mass is changed through the event manager, not directly. The label is read right
            // after the call, so it shows the new mass only if the change has been applied by the
            // time the call returns.
            EventManager.OnPinSetMassIncreaseMode ();
            pinMass.text = ClassReferencesGamePlayModel.instance.gameControllerScript.GetGamePinMass ().ToString ();

        }

        public void IncreaseBallTweakDistance ()
        {
            // Steps 0.01 with no bound. No label is updated, and SetView does not show this value
            // either.
            float tempDistanc = ClassReferencesGamePlayModel.instance.playerControllerScript.GetTweakDistanceForSpin ();
                tempDistanc = tempDistanc + 0.01f;
                ClassReferencesGamePlayModel.instance.playerControllerScript.SetTweakDistanceForSpin (tempDistanc);

        }

        public void DecreaseBallTweakDistance ()
        {
            // Mirror of IncreaseBallTweakDistance, stepping down 0.01 with no bound.
            float tempDistanc = ClassReferencesGamePlayModel.instance.playerControllerScript.GetTweakDistanceForSpin ();
                tempDistanc = tempDistanc - 0.01f;
                ClassReferencesGamePlayModel.instance.playerControllerScript.SetTweakDistanceForSpin (tempDistanc);

        }

        public void DecreasePinMass ()
        {
            // Same event-then-read-back pattern as IncreasePinMass.
            EventManager.OnPinSetMassDecreaseMode ();
            pinMass.text = ClassReferencesGamePlayModel.instance.gameControllerScript.GetGamePinMass ().ToString ();
        }
        public void IncreaseSideForceDivider ()
        {
            // Steps the divider by 100 with no bound in this method. The label is read back from
            // the getter.
            float tempForceDivider = ClassReferencesGamePlayModel.instance.playerControllerScript.GetSideForceDivider();
            tempForceDivider = tempForceDivider + 100;
            ClassReferencesGamePlayModel.instance.playerControllerScript.SetSideForceDivider (tempForceDivider);
            ballSideForce.text = ClassReferencesGamePlayModel.instance.playerControllerScript.GetSideForceDivider().ToString ();

        }

        public void DecreaseSideForceDivider ()
        {

            // Steps the divider down by 100, again with no bound checked here.
            float tempForceDivider = ClassReferencesGamePlayModel.instance.playerControllerScript.GetSideForceDivider ();
            tempForceDivider = tempForceDivider - 100;
            ClassReferencesGamePlayModel.instance.playerControllerScript.SetSideForceDivider (tempForceDivider);
            ballSideForce.text = ClassReferencesGamePlayModel.instance.playerControllerScript.GetSideForceDivider ().ToString ();

        }

        /// <summary>
        /// Fills every label from the current owner of its value. It is called from Start and again
        /// after ButtonDefaultSettings, so it must run after any reset.
        /// </summary>
        void SetView ()
        {
            ballMass.text = ClassReferencesGamePlayModel.instance.playerControllerScript.GetBallMass ().ToString ();
            ballSpin.text = ClassReferencesGamePlayModel.instance.playerControllerScript.GetSpin ().ToString ();
            pinMass.text = ClassReferencesGamePlayModel.instance.gameControllerScript.GetGamePinMass ().ToString ();
            ballSideForce.text = ClassReferencesGamePlayModel.instance.playerControllerScript.GetSideForceDivider ().ToString ();
            ballMaxSpeed.text = ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce.ToString ();
           
            // Turns the stored world position into a slider fraction: (last − start z) / length.
            // For example, start z 0, length 20 and last position 5 give 0.25.
            // OnOilPartSliderValueChange applies the inverse mapping.
            oilPartSlider.value = (Platform.instance.GetOilPartLastPosition () - Platform.instance.platformStartPoint.transform.position.z) / (Platform.instance.LengthOfPlatform ());

            // The "F" format is fixed-point with the current culture's default number of decimal
            // digits.
            oilPartMessage.text = Platform.instance.GetOilPartLastPosition ().ToString ("F");
            spinOffsetMessage.text = ClassReferencesUIModel.instance.inputManagerScript.spinOffset.ToString ("F");

            slowMotionSpeed.text = ClassReferencesGamePlayModel.instance.gameControllerScript.slowMotionSpeed.ToString ("F");

            guideLine.text = ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetGuideLineLength ().ToString ("F");

            spinGuideLineMessage.text = ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetSpinGuideLineLength ().ToString ("F");

            minSpinRotation.text = ClassReferencesGamePlayModel.instance.playerMeshParent.spinRotationMultiplier.ToString ("F");

            // Option values 0, 1 and 2 are shown as 1 to 3. Any other value leaves the label's
            // existing text unchanged.
            if (ClassReferencesGamePlayModel.instance.playerMeshParent.rotationTransitionOption == 0) {
                spinTransitionMessage.text = "Spin Transition 1";
            } else if (ClassReferencesGamePlayModel.instance.playerMeshParent.rotationTransitionOption == 1) {
                spinTransitionMessage.text = "Spin Transition 2";
            } else if (ClassReferencesGamePlayModel.instance.playerMeshParent.rotationTransitionOption == 2) {
                spinTransitionMessage.text = "Spin Transition 3";
            }
            // The label reflects the static flag, so it matches whatever mode was set before this
            // panel was opened.
            if (!InputManager.freeSpinModeWithOneDirection) {
                spinModeMessage.text = "Max Spin\n\n Mode";
            }else{
                spinModeMessage.text = "Free Spin\n\n Mode";

            }
            // In free direction mode the spin mode button is hidden, the same rule that
            // ButtonFreeDirectoinMode applies.
            if (InputManager.freeDirectionMode) {
                buttonSpinMode.SetActive (false);
                dirctionModeMessage.text = "Free\n\nDirection\n\nMode";
            }else{
                buttonSpinMode.SetActive (true);
                dirctionModeMessage.text = "One\n\nDirection\n\nMode";
            }
            minimumSpinInX.text = ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX.ToString ("F");
            maximumSpinInX.text = ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX.ToString ("F");
            minimumForceInX.text = ClassReferencesUIModel.instance.gestureScript.minimumAcceleratoin.ToString ("F");
            // Uses one decimal ("F1") because maximum force steps by 0.1, unlike the other values
            // shown with "F".
            maximumForceInX.text = ClassReferencesUIModel.instance.gestureScript.maxAcceleratoin.ToString ("F1");
        }

        public void CloseGameCustom ()
        {
            // Resumes play before destroying the panel, undoing the pause from Start. Static flags
            // set through this panel stay in effect afterwards.
            ClassReferencesGamePlayModel.instance.gameControllerScript.GameRunning ();
            Destroy (gameObject);

        }


        public void ButtonControl_1 ()
        {
            // Only static fields on GameController are set, and no label on this panel changes.
            GameController.secondCameraControl = false;

            GameController.controlType = GameController.ControlType.ControlType_1;
            GameController.controlMessage = "Control_1";

        }

        public void ButtonControl_4 ()
        {
            GameController.secondCameraControl = false;

            GameController.controlType = GameController.ControlType.ControlType_4;
            GameController.controlMessage = "Control_4";

        }

        public void ButtonCam2 ()
        {
            // Uses the same ControlType_4 as ButtonControl_4. It differs only in setting
            // secondCameraControl to true and in the message "Control_5".
            GameController.secondCameraControl = true;

            GameController.controlType = GameController.ControlType.ControlType_4;
            GameController.controlMessage = "Control_5";


        }

    

        public void IncreaseBallMaximumSpeed ()
        {
            // The check comes before the step of 20, so the value can go past 1000 once: 990
            // becomes 1010. The label is rewritten even when nothing changed.
            if (ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce < 1000) {
                ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce = ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce + 20;
            }
            ballMaxSpeed.text = ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce.ToString ();


        }

        public void DecreaseBallMaximumSpeed ()
        {

            // The floor is checked before subtracting 20, so 510 becomes 490 and then stops.
            if (ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce > 500) {
                ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce = ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce - 20;
            }
            ballMaxSpeed.text = ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce.ToString ();

        }

        public void OnOilPartSliderValueChange ()
        {
            // Inverse of the mapping in SetView: start z + fraction × length. For example, start
            // 0, length 20 and slider 0.25 give 5.
            oilPartValue = Platform.instance.platformStartPoint.transform.position.z+((oilPartSlider.value) *(Platform.instance.LengthOfPlatform ()));

            // Positions of 10 or more in world z are ignored. The slider keeps its new place while
            // the label and the saved value keep the old position.
            if (oilPartValue<10f) {

                Platform.instance.SetOilPartLastPosition (oilPartValue);

                oilPartMessage.text = Platform.instance.GetOilPartLastPosition ().ToString ("F");
                // Saves the value Platform reports back, not oilPartValue, so any adjustment made
                // by the setter is what gets stored.
                PlayerPrefs.SetFloat (LocalDatabase.instance.oilPart, Platform.instance.GetOilPartLastPosition ());
            }




        }

        public void IncreaseSpinOffset ()
        {
            // Steps 0.01 while below 1, so the value can end slightly above 1. It is not saved to
            // PlayerPrefs, so it lasts only for the session.
            if (ClassReferencesUIModel.instance.inputManagerScript.spinOffset < 1) {
                ClassReferencesUIModel.instance.inputManagerScript.spinOffset = ClassReferencesUIModel.instance.inputManagerScript.spinOffset + 0.01f;
                spinOffsetMessage.text = ClassReferencesUIModel.instance.inputManagerScript.spinOffset.ToString ("F");

            }
        }

        public void DecreaseSpinOffset ()
        {
            // The floor test is above 0.02, so the lowest value reached is at or just below 0.02,
            // for example 0.025 becomes 0.015.
            if (ClassReferencesUIModel.instance.inputManagerScript.spinOffset > 0.02f) {
                ClassReferencesUIModel.instance.inputManagerScript.spinOffset = ClassReferencesUIModel.instance.inputManagerScript.spinOffset - 0.01f;
                spinOffsetMessage.text = ClassReferencesUIModel.instance.inputManagerScript.spinOffset.ToString ("F");
            }

        }

        public void IncreaseMinimumSpin ()
        {
            // Checked only against 1, not against maximumUserSpinInX.
            if (ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX < 1) {
                ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX = ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX + 0.01f;
                minimumSpinInX.text = ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX.ToString ("F");
                // Saved only in free direction mode. ButtonFreeDirectoinMode loads these keys when
                // entering that mode and sets fixed values when leaving it.
                if (InputManager.freeDirectionMode) {
                    PlayerPrefs.SetFloat (LocalDatabase.instance.minUserSpin, ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX);
                }
            }
        }

        public void DecreaseMinimumSpin ()
        {
            // The check is before subtracting, so a value of 0.005 becomes -0.005.
            if (ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX > 0) {
                ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX = ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX - 0.01f;
                minimumSpinInX.text = ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX.ToString ("F");
                if (InputManager.freeDirectionMode) {
                    PlayerPrefs.SetFloat (LocalDatabase.instance.minUserSpin, ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX);
                }

            }

        }

        public void IncreaseMaximumSpin ()
        {
            // Same 0.01 step and cap of 1 as the minimum. The save is likewise limited to free
            // direction mode.
            if (ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX < 1) {
                ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX = ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX + 0.01f;
                maximumSpinInX.text = ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX.ToString ("F");
                if (InputManager.freeDirectionMode) {
                    PlayerPrefs.SetFloat (LocalDatabase.instance.maxUserSpin, ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX);
                }
            }
        }

        public void DecreaseMaximumSpin ()
        {
            // Keeps the maximum above minimum + 0.01 before stepping. With minimum 0.25, 0.27
            // becomes 0.26, and then the check 0.26 > 0.26 fails.
            if (ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX > ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX + 0.01f) {
                ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX = ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX - 0.01f;
                maximumSpinInX.text = ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX.ToString ("F");
                if (InputManager.freeDirectionMode) {
                    PlayerPrefs.SetFloat (LocalDatabase.instance.maxUserSpin, ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX);
                }
            }
        }

        public void IncreaseMinimumForce ()
        {
            // Always saved, unlike spin, because there is no mode switch that reloads these keys.
            if (ClassReferencesUIModel.instance.gestureScript.minimumAcceleratoin < 1) {
                ClassReferencesUIModel.instance.gestureScript.minimumAcceleratoin = ClassReferencesUIModel.instance.gestureScript.minimumAcceleratoin + 0.01f;
                minimumForceInX.text = ClassReferencesUIModel.instance.gestureScript.minimumAcceleratoin.ToString ("F");
                PlayerPrefs.SetFloat (LocalDatabase.instance.minUserPower, ClassReferencesUIModel.instance.gestureScript.minimumAcceleratoin);
            }
        }

        public void DecreaseMinimumForce ()
        {
            // Floor test is above 0.02, so the value stops at or just below 0.02.
            if (ClassReferencesUIModel.instance.gestureScript.minimumAcceleratoin > 0.02f) {
                ClassReferencesUIModel.instance.gestureScript.minimumAcceleratoin = ClassReferencesUIModel.instance.gestureScript.minimumAcceleratoin - 0.01f;
                minimumForceInX.text = ClassReferencesUIModel.instance.gestureScript.minimumAcceleratoin.ToString ("F");
                PlayerPrefs.SetFloat (LocalDatabase.instance.minUserPower, ClassReferencesUIModel.instance.gestureScript.minimumAcceleratoin);
            }
        }

        public void IncreaseMaximumForce ()
        {
            // Steps 0.1 while below 5.9, so 5.85 becomes 5.95.
            if (ClassReferencesUIModel.instance.gestureScript.maxAcceleratoin < 5.9f) {
                ClassReferencesUIModel.instance.gestureScript.maxAcceleratoin = ClassReferencesUIModel.instance.gestureScript.maxAcceleratoin + 0.1f;
                maximumForceInX.text = ClassReferencesUIModel.instance.gestureScript.maxAcceleratoin.ToString ("F1");
                PlayerPrefs.SetFloat (LocalDatabase.instance.maxUserPower, ClassReferencesUIModel.instance.gestureScript.maxAcceleratoin);
            }
        }

        public void DecreaseMaximumForce ()
        {
            // Compared with the minimum before subtracting, so the maximum can end below it. With
            // minimum 0.5, 0.55 becomes 0.45.
            if (ClassReferencesUIModel.instance.gestureScript.maxAcceleratoin > ClassReferencesUIModel.instance.gestureScript.minimumAcceleratoin) {
                ClassReferencesUIModel.instance.gestureScript.maxAcceleratoin = ClassReferencesUIModel.instance.gestureScript.maxAcceleratoin - 0.1f;
                maximumForceInX.text = ClassReferencesUIModel.instance.gestureScript.maxAcceleratoin.ToString ("F1");
                PlayerPrefs.SetFloat (LocalDatabase.instance.maxUserPower, ClassReferencesUIModel.instance.gestureScript.maxAcceleratoin);
            }
        }

        public void IncreaseSlowMotionSpeed ()
        {
            // Steps 0.05 while below 1 and never saved. The label shows the runtime value only.
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.slowMotionSpeed < 1) {
                ClassReferencesGamePlayModel.instance.gameControllerScript.slowMotionSpeed = ClassReferencesGamePlayModel.instance.gameControllerScript.slowMotionSpeed + 0.05f;
                    slowMotionSpeed.text = ClassReferencesGamePlayModel.instance.gameControllerScript.slowMotionSpeed.ToString ("F");
            }
        }

        public void DecreaseSlowMotionSpeed ()
        {
            // Stops after the value reaches 0.1 or less, for example 0.12 becomes 0.07.
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.slowMotionSpeed > 0.1f) {
                ClassReferencesGamePlayModel.instance.gameControllerScript.slowMotionSpeed = ClassReferencesGamePlayModel.instance.gameControllerScript.slowMotionSpeed - 0.05f;
                    slowMotionSpeed.text = ClassReferencesGamePlayModel.instance.gameControllerScript.slowMotionSpeed.ToString ("F");
            }
        }

        public void IncreaseGuideLine ()
        {
            // Cap of 1.5 checked before adding 0.1, so 1.45 becomes 1.55.
            if (ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetGuideLineLength () < 1.5) {
                ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.SetGuideLineLength (ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetGuideLineLength () + 0.1f);
                guideLine.text = ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetGuideLineLength ().ToString ("F");
                PlayerPrefs.SetFloat (LocalDatabase.instance.guideLine, ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetGuideLineLength ());
            }
        }

        public void DecreaseGuideLine ()
        {
            // Checked before subtracting, so 0.05 becomes -0.05.
            if (ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetGuideLineLength () > 0) {
                ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.SetGuideLineLength (ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetGuideLineLength () - 0.1f);
                guideLine.text = ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetGuideLineLength ().ToString ("F");
                PlayerPrefs.SetFloat (LocalDatabase.instance.guideLine, ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetGuideLineLength ());
            }
        }

        public void IncreaseSpinGuideLine ()
        {
            // Integer count, capped by the length of the final spin indicator array. It is saved
            // with SetInt.
            if (ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetSpinGuideLineLength () < ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.finalSpinIndicatorArray.Length) {
                // Written through ObjectReferencesControllerScirpt but read back from
                // shotDirectionIndicatorScript. The label and the saved value show the change only
                // if that setter updates the indicator before it returns.
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.SetSpinGuideLineLength (ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetSpinGuideLineLength () + 1);
                spinGuideLineMessage.text = ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetSpinGuideLineLength ().ToString ("F");
                PlayerPrefs.SetInt (LocalDatabase.instance.spinGuideLine, ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetSpinGuideLineLength ());
            }
        }

        public void DecreaseSpinGuideLine ()
        {
            // Floor of 2: the count never drops below 2 through this button.
            if (ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetSpinGuideLineLength () > 2) {
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.SetSpinGuideLineLength (ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetSpinGuideLineLength () - 1);
                spinGuideLineMessage.text = ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetSpinGuideLineLength ().ToString ("F");
                PlayerPrefs.SetInt (LocalDatabase.instance.spinGuideLine, ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript.GetSpinGuideLineLength ());
            }
        }

        public void IncreaseMinSpin ()
        {
            // Steps the multiplier by 5 with no bound in either direction, and the value is not
            // saved.
            ClassReferencesGamePlayModel.instance.playerMeshParent.spinRotationMultiplier = ClassReferencesGamePlayModel.instance.playerMeshParent.spinRotationMultiplier + 5;
            minSpinRotation.text = ClassReferencesGamePlayModel.instance.playerMeshParent.spinRotationMultiplier.ToString ("F");
        }

        public void DecreaseMinSpin ()
        {
            ClassReferencesGamePlayModel.instance.playerMeshParent.spinRotationMultiplier = ClassReferencesGamePlayModel.instance.playerMeshParent.spinRotationMultiplier - 5;
            minSpinRotation.text = ClassReferencesGamePlayModel.instance.playerMeshParent.spinRotationMultiplier.ToString ("F");
        }

        public void SetSpinTransition ()
        {
            // Cycles 0 → 1 → 2 → 0, and the label shows the new option counted from 1. Any other
            // value is left as it is.
            if (ClassReferencesGamePlayModel.instance.playerMeshParent.rotationTransitionOption == 0) {
                ClassReferencesGamePlayModel.instance.playerMeshParent.rotationTransitionOption = 1;
                spinTransitionMessage.text = "Spin Transition 2";
            } else if (ClassReferencesGamePlayModel.instance.playerMeshParent.rotationTransitionOption == 1) {
                ClassReferencesGamePlayModel.instance.playerMeshParent.rotationTransitionOption = 2;
                spinTransitionMessage.text = "Spin Transition 3";
            } else if (ClassReferencesGamePlayModel.instance.playerMeshParent.rotationTransitionOption == 2) {
                ClassReferencesGamePlayModel.instance.playerMeshParent.rotationTransitionOption = 0;
                spinTransitionMessage.text = "Spin Transition 1";
            }
        }

        public void ShowCurve ()
        {
            // Each call flips the static flag, and the label states the new state. SetView does
            // not set this label, so it keeps its text until the first press.
            if (!hideAllSpinGuideLine) {
                hideAllSpinGuideLine = true;
                spinGuildeLineMessage.text = "Spin\n\nGuideline\n\nOff";
            } else {
                hideAllSpinGuideLine = false;
                spinGuildeLineMessage.text = "Spin\n\nGuideline\n\nOn";
            }
        }

        public void ButtonSpinMode ()
        {
            // Flips the static mode flag. The label names the mode after the flip.
            if (InputManager.freeSpinModeWithOneDirection) {
                InputManager.freeSpinModeWithOneDirection = false;
                spinModeMessage.text = "Max Spin\n\nMode";

            } else {
                InputManager.freeSpinModeWithOneDirection = true;
                spinModeMessage.text = "Free Spin\n\nMode";

            }

        }

        public void ButtonFreeDirectoinMode ()
        {
            // Leaving free direction mode sets the fixed range 0.25 to 0.65 without saving it, so
            // the values saved for free mode are kept.
            if (InputManager.freeDirectionMode) {
                InputManager.freeDirectionMode = false;
                buttonSpinMode.SetActive (true);

                dirctionModeMessage.text = "One\n\nDirection\n\nMode";
                ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX = 0.25f;
                ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX = 0.65f;

            } else {
                InputManager.freeDirectionMode = true;
                dirctionModeMessage.text = "Free\n\nDirection\n\nMode";
                buttonSpinMode.SetActive (false);
                // Entering free mode restores the saved range. PlayerPrefs.GetFloat returns 0 for
                // a missing key, so both values are 0 if nothing was ever saved.
                ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX = PlayerPrefs.GetFloat (LocalDatabase.instance.minUserSpin);
                ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX = PlayerPrefs.GetFloat (LocalDatabase.instance.maxUserSpin);

            }
            // Both labels are refreshed after either branch, because each branch replaces both
            // values.
            maximumSpinInX.text = ClassReferencesUIModel.instance.inputManagerScript.maximumUserSpinInX.ToString ("F");
            minimumSpinInX.text = ClassReferencesUIModel.instance.inputManagerScript.minimumUserSpinInX.ToString ("F");
        }

        public void ButtonDefaultSettings ()
        {
            // Stored settings are deleted first, then each owner resets its runtime values.
            // SetView runs last so the labels show the values after the resets.
            LocalDatabase.instance.DeletSettings ();
            ClassReferencesUIModel.instance.gestureScript.ResetAcceleration ();
            ClassReferencesUIModel.instance.inputManagerScript.ResetUserSpin ();
            Platform.instance.ResetOilPart ();
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.ResetGuideLines ();
            SetView ();
        }
    }
}
