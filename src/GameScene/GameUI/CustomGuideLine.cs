/*
 * Shows a selection marker on one spin guideline option. While enabled it listens to
 * EventManager.OnSpinGuidelineSelection, and when that is raised it activates selectedNotification
 * only if its spinGuideline equals CustomUIController's selected id.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI
{
    public class CustomGuideLine : MonoBehaviour
    {
        #region Variables

        public int spinGuideline;
        public GameObject selectedNotification;

        #endregion

        #region Monobehaviour Functions
        void Start()
        {
            EventManager.OnBallSpinGuidelineSelected();
        }

        /// <summary>
        /// Subscription comes first so this object is already listening when
        /// OnBallSpinGuidelineSelected runs. OnDisable removes it with a new delegate, which still
        /// works because delegates compare by target and method.
        /// </summary>
        void OnEnable()
        {
            EventManager.OnSpinGuidelineSelection += new EventManager.CustomUIAction(OnSpinGuidelineSelected);

            EventManager.OnBallSpinGuidelineSelected();
        }

        void OnDisable()
        {
            EventManager.OnSpinGuidelineSelection -= new EventManager.CustomUIAction(OnSpinGuidelineSelected);
        }

        #endregion

        #region User-Defined Functions

        public void ButtonSetGuideline()
        {
            EventManager.OnBallSpinGuidelineSelected();
        }

        /// <summary>
        /// Needs CustomUIController.instance set. The marker is active only on an exact match, so a
        /// non-matching option always hides its own marker.
        /// </summary>
        void OnSpinGuidelineSelected()
        {
            if (CustomUIController.instance.selectedSpinGuidelineId == spinGuideline)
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
