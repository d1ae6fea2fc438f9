using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// One prize of the leaderboard's prize row: the ranks it is for, the amount and the coin or diamond icon.
    /// </summary>
    public class PrizeTab : MonoBehaviour
    {
        public Text position;
        public Text prizeAmount;
        public Image prizeIcon;
    }
}
