/*
 * Holds a rule board's scene references: its frame components, total-score labels in two UI
 * systems, a background sprite and a static instance slot.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.GameUI;
using System.Collections.Generic;

namespace Com.Quavovel.Bowling.GameUI
{
    public class RuleBoardUI : MonoBehaviour
    {
        public List<RuleBoardUIFrame> frameList;
      
        public UILabel totalScore;

        public static RuleBoardUI instance;
        public UISprite background;

        public UnityEngine.UI.Text toatalScoreOfBoard;

     
    }
}
