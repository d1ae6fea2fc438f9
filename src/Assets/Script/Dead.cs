/*
 * Decides when a throw's result is calculated. The first Player entry into this trigger calculates
 * it after waitTimeToCalculateResult. CheckForTrigger starts a fallback that calculates it after
 * waitTimeToCalculateResultIfNoTrigger unless an entry cancels it first. Either path sets
 * isTriggered, so later entries are ignored until ResetDead clears the flag and stops both timers.
 */
using UnityEngine;
using System.Collections;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
 
namespace Com.Quavovel.Bowling.Gameplay
{
    public class Dead : MonoBehaviour
    {
        [Range (0, 5)]                      public float waitTimeToCalculateResult;
        [Range (0, 5)]                      public float waitTimeToResetChance;
        [Range (3, 10)]                     public float waitTimeToCalculateResultIfNoTrigger;

        bool isTriggered;

        public static Dead instance;

        void Awake()
        {
            instance = this;
        }

        void OnTriggerEnter (Collider col)
        {
            if (col.tag == "Player" && !isTriggered)
            {
                isTriggered = true;

                Debug.Log("Calculated by Trigger");

                // Cancels the fallback so only this path calls CalculateResult.
                StopCoroutine("WaitAndResetIfNoTrigger");
                StopCoroutine("WaitAndResetOnTrigger");
                StartCoroutine("WaitAndResetOnTrigger");
            }
        }

        IEnumerator WaitAndResetOnTrigger()
        {
            yield return new WaitForSeconds(waitTimeToCalculateResult);

            ClassReferencesGamePlayModel.instance.gameControllerScript.CalculateResult();
        }

        public void CheckForTrigger()
        {
            StopCoroutine("WaitAndResetIfNoTrigger");

            StartCoroutine("WaitAndResetIfNoTrigger");
        }


        IEnumerator WaitAndResetIfNoTrigger()
        {
            yield return new WaitForSeconds(waitTimeToCalculateResultIfNoTrigger);

            isTriggered = true;

            // Cancels any pending trigger timer so the result is not calculated twice.
            StopCoroutine("WaitAndResetOnTrigger");

            Debug.Log("Calculated by No Trigger");
            ClassReferencesGamePlayModel.instance.gameControllerScript.CalculateResult();
        }

        public void ResetDead()
        {
            isTriggered = false;

            StopCoroutine("WaitAndResetOnTrigger");
            StopCoroutine("WaitAndResetIfNoTrigger");
        }

        /// <summary>
        /// Stops only a pending trigger timer; isTriggered stays set, so entries are still ignored
        /// and any fallback keeps running.
        /// </summary>
        public void ResetWaitAndCheck()
        {
            StopCoroutine("WaitAndResetOnTrigger");
        }
    }
}
