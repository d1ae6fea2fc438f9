/*
 * Holds the toast's text and tween. On Awake it registers itself in ClassReferencesUIModel, and
 * other code reaches it through that shared reference.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.GameUI;

namespace Com.Quavovel.Bowling.GameUI
{
    public class GameplayToast : MonoBehaviour {

        public Text toastMessage;
        public TweenPosition toastTween;

        // Use this for initialization
        void Awake() {
            ClassReferencesUIModel.instance.gamePlayToastScript = this;
        
        }

    }
}
