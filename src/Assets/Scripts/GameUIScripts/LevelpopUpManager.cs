/*
 * Runs the level-up reward popup. On enable it fires the XP-fill claim event, plays a sound,
 * clears any old title and starts a timed reveal of the sun effect, the claim button and the star.
 * LevelUpOrTitle must run before the claim: it fills in the level and diamond texts and puts the
 * diamonds into the stash's buffer hard currency. onClaimClick takes that same diamondNo out of
 * the buffer and grants it through DashboardProfile. DestroyPanel then waits for the particles,
 * tries a ball unlock and may show the starter pack popup.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data; //Reference to  Bowling.Data
using Com.Quavovel.Bowling.Gameplay; //Reference to  Bowling.Gameplay
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    public class LevelpopUpManager : MonoBehaviour
    {
        public GameObject sunRaising;
        public GameObject titleUpGameobject;
        public GameObject star;
        public GameObject claimButton;
        public Text levelnumber;
        public Text titleUpName;
        public Text dimondtext;
        private int diamondNo;
        public RectTransform diamondImage;
        public float t1, t2;
        private RectTransform claimBttn;
        /// <summary>
        /// Registers this instance as ClassReferencesUIModel.instance.levelPopupManager.
        /// </summary>
        private void Awake()
        {
            ClassReferencesUIModel.instance.levelPopupManager = this;
        }
        void OnEnable()
        {   

            EventManager.LevelXpFillingClaim();


            AudioManager.instance.PlayOneShotSound("LevelUp");
            // Clears the title display so a title from an earlier popup does not carry over;
            // LevelUpOrTitle turns it back on only when a title is given.
            titleUpGameobject.SetActive(false);
            titleUpName.text = string.Empty;

            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
            {
                GoogleAnalyticsV4.instance.LogScreen("LevelUp ");
            }
            claimBttn = claimButton.transform.GetComponent<RectTransform>();
            // Stopping the reveal by name before starting it keeps a repeated enable from running
            // two reveal sequences at once.
            StopCoroutine("EffectOn");
            StartCoroutine("EffectOn");
        }

        /// <summary>
        /// Reveals in two steps: the sun effect after t1 seconds, then the claim button and star
        /// after a further t2 seconds.
        /// </summary>
        IEnumerator EffectOn()
        {
            yield return new WaitForSeconds(t1);
            sunRaising.SetActive(true);
            yield return new WaitForSeconds(t2);
            claimButton.SetActive(true);
            star.SetActive(true);
        }

        public void LevelUpOrTitle(int number, int numberofDimonds, string titlename = null)
        {
            diamondNo = numberofDimonds;
            this.levelnumber.text = number.ToString();
            this.dimondtext.text = diamondNo.ToString();

            // The reward goes into bufferHardCurrency and is saved at once; onClaimClick subtracts
            // the same diamondNo, so the buffer holds the amount between popup and claim.
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.bufferHardCurrency +=diamondNo;
            DashboardManager.Instance.dashboardInfo.save(false);

            if (titlename != null)
            {
                titleUpGameobject.SetActive(true);
                // Underscores become spaces and the text is uppercased, e.g. "pin_master" shows as
                // "PIN MASTER".
                titleUpName.text = titlename.Replace("_", " ").ToUpper();
                titleUpName.gameObject.SetActive(true);
            }
            else
            {
                // Only a level-up with no title logs level screens, with an extra event when the
                // player has exactly one match.
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches == 1)
                {
                    DashboardManager.Instance.AnalyticsScreenEvent("LevelUp 1 popup");
                }
                if (GoogleAnalyticsV4.instance != null)
                {
                    GoogleAnalyticsV4.instance.LogScreen("LevelUp " + number + " popUp");
                }
            }
        }

        public void onClaimClick()
        {
            GameResult.instance.levelUp = false;
            // Moves the reward out of the buffer before AddDiamond grants the same amount as a
            // float.
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.bufferHardCurrency -= diamondNo;
            float dmd = (float)diamondNo;

            DashboardProfile.Instance.AddDiamond(dmd, 2);
            // The result screen's XP bar and level text are refreshed from LevelManager after the
            // reward, using the stored XP.
            ClassReferencesUIModel.instance.resultScreenScript.xpSlider.fillAmount = LevelManager.GetXPRatio(); // Call the GetXPRatio() in LevelManger script to get the next value and assign it to Xp silder
            ClassReferencesUIModel.instance.resultScreenScript.playerLevel.text = LevelManager.FindPlayerLevel(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP).ToString(); // Call the FindPlayerLevel() in LevelManger script and assign the returned value to PlayerLevel which is shown in the PlayerHud

            ParticlesController.instance.DiamondCollectParticle(diamondImage, 12.3f, 0.0f, 0.0f);
            DashboardManager.Instance.AnalyticsClaimEvent("LEVELUP_REWARD", (Currency.HARDCURRENCY).ToString().ToUpper(), dmd.ToString());
            DashboardManager.Instance.dashboardInfo.save(false);

            claimBttn.SetActive(false);
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches == 1)
            {
                DashboardManager.Instance.AnalyticsScreenEvent("Tap on claim dimaond in Level up popup");
                if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("Tap on claim diamond in Level up popup");
            }
            // Teardown runs as a coroutine so the diamond collect particle can play before the
            // panel closes.
            StartCoroutine(DestroyPanel());


            GoogleAnalyticsV4.instance.LogScreen(" Game Result Screen");
        }

        /// <summary>
        /// Waits the game controller's particle delay, fires ParticleDestroyOnClosed, asks
        /// GameResult to unlock a ball, then waits 2 more seconds before checking the result.
        /// </summary>
        IEnumerator DestroyPanel()
        {

            yield return new WaitForSeconds(ClassReferencesGamePlayModel.instance.gameControllerScript.waitTodestroyCollectparticle);
            EventManager.ParticleDestroyOnClosed();
            GameResult.instance.BallUnlock();
            yield return new WaitForSeconds(2f);

            // Starter pack offers are checked only when no ball was unlocked.
            if (GameResult.isBallUnlocked == false)
            {
                for (int i = 0; i < ClassReferencesData.instance.promotionsData.PromotionalPopUpData.Length; i++)
                {
                    if (ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].typeofPack == Packtype.StarterPack)
                    {
                        // A starter pack entry calls StarterPopUp while TotalMatches is at most
                        // its afterNumberofGames, e.g. a limit of 3 shows it at 2 or 3 matches but
                        // not at 4.
                        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches <= ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].afterNumberofGames)
                        {
                            GameResult.instance.StarterPopUp();
                        }
                    }
                }
            }
        }
    }
}
