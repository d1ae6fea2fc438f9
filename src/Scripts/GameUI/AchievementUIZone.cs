using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// The achievement screen's objects: a row per achievement (progress, stars, claim button) and the dark top bar
    /// shown when the screen opens over the profile pop-up.
    /// </summary>
    public class AchievementUIZone : MonoBehaviour
    {
        public GameObject topDarkBar;
        public Text[] progressText = new Text[0];
        public Text[] starText = new Text[0];
        public Button[] claimButton = new Button[0];
    }
}
