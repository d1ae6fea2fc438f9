/*
 * A bonus pickup on the lane. When a Player-tagged collider enters its trigger, a Bonus Positive
 * object leaves the tracking list, plays a sound, reports its score value and is destroyed.
 */
using UnityEngine;
using Com.Quavovel.Bowling.GameUI;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class BonusObject : MonoBehaviour
    {

        public int scorevalue;
        void OnTriggerEnter(Collider col)
        {
            if (col.gameObject.tag == "Player")
            {
                if (gameObject.tag == "Bonus Positive")
                {
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.bonusPositiveObjectList.Remove(gameObject);
                    AudioManager.instance.PlayOneShotSound("BonusPin");
                    PinResultEffects.Instance.OnBonus(scorevalue);
                    ApplyBonus();
                }
                // Runs for any tag, so contact with the player always removes this object.
                Destroy(gameObject);
            }
        }

        void ApplyBonus()
        {
        }
    }
}
