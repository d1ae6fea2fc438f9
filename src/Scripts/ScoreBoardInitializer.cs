/*
 * On each enable, stores this object's RuleBoardUI in the score board's ruleBoardUI slot
 * initializeAtIndex.
 */
using UnityEngine;

public class ScoreBoardInitializer : MonoBehaviour
{
    public int initializeAtIndex;

    private void OnEnable()
    {
        Com.Quavovel.Bowling.GameUI.ClassReferencesUIModel.instance.scoreBoardScript.ruleBoardUI[initializeAtIndex] = GetComponent<Com.Quavovel.Bowling.GameUI.RuleBoardUI>();
    }
}
