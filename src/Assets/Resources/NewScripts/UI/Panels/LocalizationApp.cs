/*
 * Tuning panel that pauses gameplay when it opens and lets the player controller's maximum and
 * minimum force, and the platform's spin area size and position, be changed live. Values are shown
 * on sliders after dividing by fixed multipliers (1000, 30, 20), and each change handler
 * multiplies back and writes the result straight into the player controller or Platform.
 * ClosePanel resumes the game and destroys the panel. It also switches between three sub-groups
 * (power, control, guideline) and between two ball tier groups.
 */
using UnityEngine;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using UnityEngine.SceneManagement;

namespace Com.Quavovel.Bowling.GameUI
{
    public class GameCustom_2 : MonoBehaviour
    {
        public CustomShop customShopScript;
        /// <summary>
        /// Set in Awake; it points at the most recently woken panel.
        /// </summary>
        public static GameCustom_2 instance;

        public UISlider maxPowerSlider;
        public UILabel powerMessage;
        public UILabel minPowerMessage;

        //SpinArea Values
        public UISlider spinAreaSlider;
        public UISlider spinPositionAreaSlider;
        public UILabel spinAreaMessage;
        public UILabel spinAreaPositionMessage;

        /// <summary>
        /// Dividing by this maps force onto the slider, so a force of 750 shows as 0.75, and
        /// multiplying the slider value by it maps back.
        /// </summary>
        private float maxPowerMultiplier = 1000;
        private float spinAreaMultiplier = 30;//maximum limit of spinArea
        /// <summary>
        /// The slider value times this gives how far the spin area sits behind the oil part's last
        /// position.
        /// </summary>
        private float spinAreaPositionMultiplier = 20;

        private float power;
        private float spinArea;


        public GameObject ballTierGroup_1;
        public GameObject ballTierGroup_2;
        //Power/control button group
        public GameObject powerGroup;
        public GameObject controlGroup;
        public GameObject guidelineGroup;
        public UISprite powerGroupSprite;
        public UISprite controlGroupSprite;
        public UISprite guidelineGroupSprite;
        public Vector3 activeSize;
        public Vector3 deactiveSize;

        private void Awake()
        {
            instance = this;
        }

        public void Start()
        {
            // Start pauses the game before reading any values; ClosePanel is what resumes it.
            ClassReferencesGamePlayModel.instance.gameControllerScript.GamePause();
            SetView();
            // The panel opens with the power sub-group selected.
            ButtonPowerGroup();
        }

        public void SetView()
        {
            //max Power
            power = ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce / maxPowerMultiplier;
            // The slider shows the normalized force while the label shows the raw force, so a
            // force of 750 shows 0.75 on the slider and 750 on the label.
            maxPowerSlider.value = power;
            powerMessage.text = ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce.ToString();
            //max power

            //spin Area
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.slowMotionEffect == true)
            {
                // The spin size slider is shown only while the slow motion effect is on; its value
                // is still set below either way.
                spinAreaSlider.gameObject.SetActive(true);
            }
            else
            {
                spinAreaSlider.gameObject.SetActive(false);
            }
            // A spin area of 15 shows as 0.5. The "F" format gives two decimals, so the label
            // reads 0.50 here, but after a slider change it shows the raw size (15.00).
            spinArea = Platform.instance.GetSpinArea() / spinAreaMultiplier;
            spinAreaSlider.value = spinArea;
            spinAreaMessage.text = spinArea.ToString("F");
            // Distance of the spin area behind the oil part's end, normalized: with the end at 10
            // and the spin area z at 4, the distance is 6 and the slider reads 0.3.
            spinPosition = Platform.instance.GetOilPartLastPosition() - Platform.instance.spinArea.transform.position.z;
            spinPosition = spinPosition / spinAreaPositionMultiplier;
            spinPositionAreaSlider.value = spinPosition;
            // The label shows the absolute z position, not the distance the slider represents.
            spinAreaPositionMessage.text = Platform.instance.spinArea.transform.position.z.ToString("F");
            //spin area

            //min power
            minPowerMessage.text = ((int)ClassReferencesGamePlayModel.instance.playerControllerScript.minimumForce).ToString();
            //min power
        }

        public void ClosePanel()
        {
            // Turns the gameplay UI back on and resumes the game before the panel destroys itself.
            ClassReferencesUIModel.instance.uIModelnewScript.gamePlayUI.SetActive(true);
            ClassReferencesUIModel.instance.canvasGamePlayScript.ActiveGamePlay();
            ClassReferencesGamePlayModel.instance.gameControllerScript.GameRunning();
            Destroy(this.gameObject);
        }

        public void OnSliderValueChange()
        {
            // The maximum force is kept above the minimum force: with a minimum of 90, a slider
            // value of 0.05 gives 50, which is not above 90, so the maximum becomes 90.
            power = maxPowerSlider.value * maxPowerMultiplier;
            if (power > ClassReferencesGamePlayModel.instance.playerControllerScript.minimumForce)
            {
                ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce = power;
                powerMessage.text = ((int)ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce).ToString();
            }
            else
            {
                ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce = ClassReferencesGamePlayModel.instance.playerControllerScript.minimumForce;
                powerMessage.text = ((int)ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce).ToString();
            }
        }

        public void OnSpinSliderValueChange()
        {
            // The raw size is passed to Platform straight away, so the change takes effect while
            // the panel is still open.
            spinArea = spinAreaSlider.value * spinAreaMultiplier;
            Platform.instance.SetSpinArea(spinArea);
            spinAreaMessage.text = spinArea.ToString("F");
        }

        /// <summary>
        /// Shared between SetView and the position handler; each one overwrites it before use.
        /// </summary>
        private float spinPosition;
        public void OnSpinAreaPositionSliderValueChange()
        {
            // A slider value of 0.3 gives 6, so the target z is the oil end minus 6. The move
            // happens only when the target is strictly before the oil end, so a slider value of 0
            // leaves the spin area where it is, while the label still updates.
            spinPosition = spinPositionAreaSlider.value * spinAreaPositionMultiplier;
            spinPosition = Platform.instance.GetOilPartLastPosition() - spinPosition;
            if (spinPosition < Platform.instance.GetOilPartLastPosition())
            {
                Platform.instance.spinArea.transform.position = new Vector3(Platform.instance.spinArea.transform.position.x, Platform.instance.spinArea.transform.position.y, spinPosition);
            }
            spinAreaPositionMessage.text = Platform.instance.spinArea.transform.position.z.ToString("F");
        }

        public void IncreaseMinPower()
        {
            // Keeps the minimum strictly below the maximum: with a minimum of 90 and a maximum of
            // 100, 90 + 10 is not below 100, so nothing changes.
            if (ClassReferencesGamePlayModel.instance.playerControllerScript.minimumForce + 10 < ClassReferencesGamePlayModel.instance.playerControllerScript.maximumForce)
            {
                ClassReferencesGamePlayModel.instance.playerControllerScript.minimumForce += 10;
                minPowerMessage.text = ((int)ClassReferencesGamePlayModel.instance.playerControllerScript.minimumForce).ToString();
            }
        }

        public void DecreaseMinPower()
        {
            // Lowers the minimum in steps of 10 only while it is above 10, so 20 goes down to 10
            // and then stops, and 15 would go down to 5.
            if (ClassReferencesGamePlayModel.instance.playerControllerScript.minimumForce > 10)
            {
                ClassReferencesGamePlayModel.instance.playerControllerScript.minimumForce -= 10;
                minPowerMessage.text = ((int)ClassReferencesGamePlayModel.instance.playerControllerScript.minimumForce).ToString();
            }
        }

        public void ButtonDown()
        {
            // ButtonDown and ButtonUp swap which ball tier group is visible; exactly one of the
            // two is active after either call.
            ballTierGroup_2.SetActive(true);
            ballTierGroup_1.SetActive(false);
        }

        public void ButtonUp()
        {
            ballTierGroup_2.SetActive(false);
            ballTierGroup_1.SetActive(true);
        }

        //SubGroup Button Active
        public void ButtonPowerGroup()
        {
            // Each sub-group button shows only its own group and gives its sprite activeSize,
            // while the other two get deactiveSize.
            powerGroup.SetActive(true);
            controlGroup.SetActive(false);
            guidelineGroup.SetActive(false);
            powerGroupSprite.transform.localScale = activeSize;
            controlGroupSprite.transform.localScale = deactiveSize;
            guidelineGroupSprite.transform.localScale = deactiveSize;
        }
        public void ButtonControlGroup()
        {
            // Same pattern as the power group, with control as the active group.
            powerGroup.SetActive(false);
            controlGroup.SetActive(true);
            guidelineGroup.SetActive(false);
            powerGroupSprite.transform.localScale = deactiveSize;
            controlGroupSprite.transform.localScale = activeSize;
            guidelineGroupSprite.transform.localScale = deactiveSize;
        }
        public void ButtonGuidelineGroup()
        {
            // Same pattern, with guideline as the active group.
            powerGroup.SetActive(false);
            controlGroup.SetActive(false);
            guidelineGroup.SetActive(true);
            powerGroupSprite.transform.localScale = deactiveSize;
            controlGroupSprite.transform.localScale = deactiveSize;
            guidelineGroupSprite.transform.localScale = activeSize;
        }
        //SubGroup Button
    }
}
