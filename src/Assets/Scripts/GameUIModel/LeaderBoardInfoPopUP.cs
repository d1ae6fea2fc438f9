using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// The info pop-up of a leaderboard: the rules as one, two or three points, or the text for an empty board.
    /// </summary>
    public class LeaderBoardInfoPopUP : MonoBehaviour
    {
        public Text headText;
        public GameObject oneDotPanel, twoDotPanel, threeDotPanel;
        public Text bodyText1, bodyText2, bodyText3;
        public Text bodyText4, bodyText5;
        public Text bodyText6ForEmptyInfo;

        public void OnCloseButton()
        {
            AudioManager.instance.PlayOneShotSound("CloseClip");
            Destroy(gameObject);
        }
    }
}
