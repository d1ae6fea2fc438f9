using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// The pop-up with last week's results of the open leaderboard; LeaderBoradUI fills it.
    /// </summary>
    public class LastWeekLeaderBoardPopUp : MonoBehaviour
    {
        public Transform contentParent;
        public Transform notparttext;
        public LeaderboardDetails userPrefabProfile;

        public void OnCloseButton()
        {
            AudioManager.instance.PlayOneShotSound("CloseClip");
            LeaderBoradUI.lastWeekTrue = false;
            gameObject.SetActive(false);
        }
    }
}
