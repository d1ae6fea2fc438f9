/*
 * Ball configuration asset. It holds the shop panel text and sprites, the ball catalogue grouped
 * into databases, and tables of physics, control and accuracy settings. BallInfoData describes one
 * ball with integer stats and a texture. MyBagData instead carries BallTier, BallControl and
 * BallAccuracey objects directly. Min and max pairs in CommonFields bound power, control and
 * accuracy. The asset holds no logic; other code reads these fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "BallData", menuName = "Bowling ScritableObject/BallData", order = 9)]
public class BallData : ScriptableObject
{
    
    public CommonFields commonData;
    /// <summary>
    /// Each BallDatabase wraps its own list of BallInfoData, so balls are grouped list by list.
    /// </summary>
    public List<BallDatabase> ballDatabase;
    /// <summary>
    /// Arrays of BallTier, BallControl and BallAccuracey settings, plus fill values and a minimum
    /// and maximum rating.
    /// </summary>
    public BallStatsValue ballStatsValue;

    [Serializable]
    public class CommonFields
    {
        public string basicBallPanelText;

        public string ballPowerText;
        public string ballControlText;
        public string ballAccuracyText;

        public string ballCleaningText;

        public string ballBuyText;

        public string playerLevelText;
        public string softCurrencyText;
        public string hardCurrencyText;

        public string backButtonText;
        public string sortOrderButtonText;

        // Use
        public string usingBall;
        public string useBall;

        public Sprite infoSprite;

        public Sprite levelLockSprite;

        public Sprite backButtonSprite;

        public Sprite basicBallsBG;

        public Sprite proBallsBG;

        public Sprite basicFillBar;

        public Sprite proFillBar;

        public Sprite chargeSprite;

        public Sprite dischargeSprite;

        public Color chargeStatsColor;
        public Color dischargeStatsColor;

        /// <summary>
        /// Each min/max pair below bounds one stat, so every max should be no lower than its min.
        /// </summary>
        public float maxPowerOfBall;
        public float minPowerOfBall;

        public float maxControl;
        public float minControl;

        public float maxAccuracy;
        public float minAccuracy;

        public InfoData infoDataClass;
        public BallPurchaseCompleteData ballPurchaseClass;
    }

    /// <summary>
    /// Unlike BallInfoData, this holds full tier, accuracy and control objects rather than integer
    /// stat values.
    /// </summary>
    [Serializable]
    public class MyBagData
    {
        public BallType ballType;

        public string ballNameText;

        public int levelRequiredValue;

        public int numberOfDefaultBalls;

        public float controlMaxValue;

        public float accuracyMaxValue;

        public float ballWeightMax; 

        public int priceOfBallValue;

        /// <summary>
        /// A float here, while BallInfoData stores its cleaning price as an int.
        /// </summary>
        public float cleaningPriceValue;

        public Sprite ballSprite;

        public Color ballGlowColor;

        public currencyType currencyOpted;

        public int fullCharge;

        public int dischargePerMatch;

        public BallTier ballTier;
        public BallAccuracey ballAccuracy;
        public BallControl ballControl;
    }

    /// <summary>
    /// Separates shop balls from promotional balls.
    /// </summary>
    public enum PackType
    {
        Shop_Type,
        Promo_Type
    }

    public enum currencyType
    {
        softCurrency,
        hardCurrency
    }

    /// <summary>
    /// Kept separate from currencyType, so recharge currency can differ from purchase currency.
    /// </summary>
    public enum currencyTypeForRecharge
    {
        softCurrencyForRecharge,
        hardCurrencyForRecharge
    }

    [Serializable]
    public class BallInfoData
    {  
        public PackType packType;

        public BallType ballType;

        public string ballNameText;

        public string ballDisplayName;

        public int levelRequiredValue;

        public int priceOfBallValue;

        /// <summary>
        /// Chooses soft or hard currency for recharging, independent of currencyOpted.
        /// </summary>
        public currencyTypeForRecharge rechargeCurrencyOpted;

        public int cleaningPriceValue;

        /// <summary>
        /// A duration in minutes, as an integer.
        /// </summary>
        public int cleaningTimeInMinutes;

        public Sprite ballSprite;

        public Color ballGlowColor;

        public Color ballColor;

        public currencyType currencyOpted;

        public int fullCharge;

        public int dischargePerMatch;

        public Texture ballTexture;
        /// <summary>
        /// Integer power, control and accuracy for this ball.
        /// </summary>
        public BallStats stats;
    }

    [Serializable]
    public class BallStats
    {
        public int power;
        public int control;
        public int accuracy;
    }

    [Serializable]
    public class BallStatsValue
    {
        public BallTier[] power;
        public BallControl[] control;
        public BallAccuracey[] ballAccuracy;
        public float[] fillValue;

        public int ballMinRating;
        public int ballMaxRating;
    }

    [Serializable]
    public class BallPurchaseCompleteData
    {
        public string titleText;
        public string buyButtonText;
    }

    [Serializable]
    public class InfoData
    {
        public string infoTitle;

        public string infoWeightHeading;

        public string infoWeightText;

        public string infoControlHeading;

        public string infoControlText;

        public string infoAccuracyHeading;

        public string infoAccuracyText;

        public string infoRechargeHeading;

        public string infoRechargeText;
    }

    [Serializable]
    public class BallDatabase
    {
        public List<BallInfoData> ballInfoList;
    }

    /// <summary>
    /// Physical setup for a ball: weight, an integer force range, spin, and the bounciness and
    /// weight used for pins and walls.
    /// </summary>
    [Serializable]
    public class BallTier
    {
        public float ballWeight;
        public int ballMinForce;

        /// <summary>
        /// Upper end of the force range that starts at ballMinForce.
        /// </summary>
        public int ballMaxForce;
        public float ballSpin;

        public float pinWeight;
        public float pinBounciness;

        public float sideWallBounciness;

        public float backWallBounciness;
    }

    //Accuracy Values
    [Serializable]
    public class BallAccuracey
    {
        /// <summary>
        /// Size of the spin guide line, as an integer.
        /// </summary>
        public int spinGuideLineSize;
    }

    //Control Values
    [Serializable]
    public class BallControl
    {
        //User Values
        public float greenZoneMinUserForce;
        public float greenZoneMaxUserForce;

        /// <summary>
        /// Range of user spin, stored max first.
        /// </summary>
        public float maxUserSpin;
        public float minUserSpin;

        public float ballSenstivityControl_WrongZone;

        public float randomSpinAdjustment;

        /// <summary>
        /// Defaults to 0.1 until the asset sets another value.
        /// </summary>
        public float randomMinSpinAdjustment = 0.1f;
    }

}
