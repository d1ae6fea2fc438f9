/*
 * Stores arena settings as an editable Unity asset: a serialized list of per-arena entries plus
 * shared values, with no logic.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This attribute adds an entry for creating this asset to Unity's Create menu, placed by the order
/// value.
/// </summary>
[CreateAssetMenu(fileName = "ArenaData", menuName = "Bowling ScritableObject/ArenaData", order = 3)]
public class ArenaData : ScriptableObject
{
    /// <summary>
    /// Unity saves and shows these nested class fields only because the class is marked
    /// Serializable.
    /// </summary>
    [System.Serializable]
    public class ArenaField
    {
        public string arenaName;
        public ArenaCategory.Category arenaCategory;
        public ArenaCategory.ArenaType arenaType;
        public int noOfFrame;
        public int entryFee;
        public int winningAmount;
        public int jackpotPercentage;
        public int jackpotWinMargin;
        public BallStatsZone.RuleEngine ruleEngine;
        public Feature.Module jackpotModule;
        public int numberOfSuperShot;
    }
    [System.Serializable]
    public class Common 
    {
        public string ruleName_Legacy;
        public string ruleName_Modern;
    }

    public List<ArenaField> arenaField;
    public float oppAvatarSyncSpeed;
    public Common common;
}
