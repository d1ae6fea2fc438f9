/*
 * Per-arena bonus pin configuration read by BonusController. Each arena entry sets the frame
 * range, the cap on bonus count, type percentages, a score per pin and three tables of grid
 * patterns. Each pattern is rows of five cells, and each Positive cell spawns one bonus object.
 */
using UnityEngine;
using System;

[CreateAssetMenu(fileName = "BonusPlacementData", menuName = "Bowling ScritableObject/BonusPlacementData", order = 6)]
public class BonusPlacementData : ScriptableObject {

    public BonusObjcectArrangementDatabeForArena[] bonusObjcectArrangementDatabeForArena;

    public enum BonusType
    {
        /// <summary>
        /// Marks an empty cell; only Positive spawns a pin.
        /// </summary>
        __,
        Positive,
    }

    [Serializable]
    public class BonusRow
    {
        /// <summary>
        /// type1 to type5 are grid columns 0 to 4, placed along X by columnFactor.
        /// </summary>
        public BonusType type1;
        public BonusType type2;
        public BonusType type3;
        public BonusType type4;
        public BonusType type5;
    }

    [Serializable]
    public class BonusTable
    {
        public BonusRow[] bounusRow;
        public string pattern = "Pattern";
    }

    [Serializable]
    public class BonusObjcectArrangementDatabeForArena
    {
        public string arenaName = "ArenaName";

        public ArenaCategory.Category arenaCategory;

        /// <summary>
        /// Inclusive lower bound on the frame drawn for a bonus. The first draw excludes
        /// maxAppearingFrame, but stepping past a taken frame can reach it.
        /// </summary>
        public int minAppearingFrame;

        public int maxAppearingFrame;

        /// <summary>
        /// Upper bound on bonuses per match; a value of 0 or less means none.
        /// </summary>
        public int maxNumberOfTime;

        /// <summary>
        /// Compared cumulatively with a 0–99 roll. Any part of 100 left over by the three values
        /// gives entries typed None.
        /// </summary>
        public int singlePinPercentage;
        public int doublePinPercentage;
        public int triplePinPercentage;

        public int pinScoreValue;
        public BonusTable[] bounusPlacementDatabaseForSinglePin;
        public BonusTable[] bounusPlacementDatabaseForDoublePin;
        public BonusTable[] bounusPlacementDatabaseForTriplePin;
    }

}
