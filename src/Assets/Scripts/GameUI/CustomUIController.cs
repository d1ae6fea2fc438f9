/*
 * Holds the selected ball, control and spin guideline ids behind a static instance and resets them
 * to 8, 5 and 3 in Start. CustomControl and CustomGuideLine compare their own ids against these
 * values.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI
{
    public class CustomUIController : MonoBehaviour
    {
        #region Variables

        public int selectedBallId;
        public int selectedControlId;
        public int selectedSpinGuidelineId;

        public static CustomUIController instance;
        #endregion

        #region MonoBehaviour Functions

        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            SetDefault();
        }

        #endregion

        #region User-Defined Functions

        /// <summary>
        /// Overwrites any values set in the Inspector, so these defaults win each time it runs.
        /// </summary>
        public void SetDefault()
        {
            selectedBallId = 8;
            selectedControlId = 5;
            selectedSpinGuidelineId = 3;
        }
        #endregion
    }
}
