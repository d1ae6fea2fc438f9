/*
 * Shows a selection marker on one control option. While enabled it listens to
 * EventManager.OnControlSelection and shows selectedNotification only when its control id equals
 * CustomUIController's selectedControlId.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI
{
    public class CustomControl : MonoBehaviour
    {
        #region Variables

        public int control;
        public GameObject selectedNotification;

        #endregion

        #region Monobehaviour Functions

        void Start()
        {
            EventManager.OnBallControlSelected();
        }

        /// <summary>
        /// Subscribes before calling OnBallControlSelected so this object is already listening.
        /// OnDisable unsubscribes, which keeps a disabled option from being updated.
        /// </summary>
        void OnEnable()
        {
            EventManager.OnControlSelection += new EventManager.CustomUIAction(OnControlSelected);
            EventManager.OnBallControlSelected();
        }

        void OnDisable()
        {
            EventManager.OnControlSelection -= new EventManager.CustomUIAction(OnControlSelected);
        }

        #endregion

        #region User-Defined Functions

        public void ButtonSetControl()
        {
            EventManager.OnBallControlSelected();
        }

        /// <summary>
        /// Reads CustomUIController.instance, so that object must have run Awake first. Any
        /// mismatch hides the marker.
        /// </summary>
        void OnControlSelected()
        {
            if (CustomUIController.instance.selectedControlId == control)
            {
                selectedNotification.SetActive(true);
            }
            else
            {
                selectedNotification.SetActive(false);
            }
        }

        #endregion
    }
}
