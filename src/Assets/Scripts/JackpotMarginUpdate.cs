using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Gameplay;

namespace Com.Quavovel.Bowling.GameUI
{
    // The game-play bar of the jackpot margin: how far this player leads the opponent against the arena's winning
    // margin; when the lead reaches it the particles show (unless a pop-up over the game turned them off).
    public class JackpotMarginUpdate : MonoBehaviour
    {
        public static JackpotMarginUpdate instance;

        public Image marginFillBar;
        public Text marginText;
        public GameObject particles;
        public bool isShowParticle = true;

        void Awake()
        {
            instance = this;
        }

        public void UpdateMargin()
        {
            int winMargin = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaJackpotWinMargin;
            int lead = MyStats.instance.totalScore - RivalProfile.instance.totalScore;
            marginFillBar.fillAmount = winMargin > 0 ? Mathf.Clamp01((float)lead / winMargin) : 0f;
            marginText.text = System.Math.Max(0, lead) + "/" + winMargin;
            particles.SetActive(isShowParticle && winMargin > 0 && lead >= winMargin);
        }

        public void OffParticles()
        {
            isShowParticle = false;
            particles.SetActive(false);
        }
    }
}
