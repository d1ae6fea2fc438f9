/*
 * Ball throw tuning asset, declared as BallStatsZone. Each force zone nests its own spin zones
 * with curve offsets. It also holds flick multipliers and game system settings. BonusController
 * reads gameSystem.ruleEngine and places bonus pins only when it is not Modern.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BallStatsZoneData", menuName = "Bowling ScritableObject/BallStatsZoneData", order = 8)]
public class BallStatsZone : ScriptableObject {

    public ForceZone[] forcePercentage;
    public FlickControl flickControl;
    public GameSystem gameSystem;
    [System.Serializable]
    public class SpinZone
    {
        /// <summary>
        /// A text label, kept beside the numeric userSpinPercentage.
        /// </summary>
        public string spinPercentage;

        public float userSpinPercentage;

        /// <summary>
        /// Curve offsets on the X and Z axes for this spin zone.
        /// </summary>
        public float curveOffsetInX;
        public float curveOffsetInZ;
    }

    [System.Serializable]
    public class ForceZone
    {
        public string forcePercentage;

        public float userForcePercentage;

        public SpinZone[] spinZone;
    }

    [System.Serializable]
    public class FlickControl
    {
        public float  gyroAccelerationMultiplier;   //User accel data multipier for flick control
        public float  gyroRotationMultiplier;       //User gyro rotation data multipier for flick control
    }

    /// <summary>
    /// Legacy and Modern are the two rule sets; Modern turns bonus pin placement off.
    /// </summary>
    public enum RuleEngine
    {
        Legacy,
        Modern,
    }

    [System.Serializable]
    public class GameSystem
    {
        public RuleEngine ruleEngine;
        /// <summary>
        /// Uses the same Feature.Module type as the bot quit algorithm's feature field.
        /// </summary>
        public Feature.Module jackpotModule;
        public string classicRule;
        public string matchPlayRule;
    }
}
