/*
 * A trigger volume that reacts to a collider tagged Player. When one enters, the game controller
 * marks the shot as a gutter ball and a two-line message is shown.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class GutterCheckPoint : MonoBehaviour {

        void OnTriggerEnter(Collider col) {
            if (col.tag == "Player") {
                ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeGutterBall();
                ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Gutter\nBall");

            }
        }

    }

}
