/*
 * Asset for app-wide constants: support and store link strings, three notification message
 * templates and the first-login diamond reward. The field initializers are only defaults, and
 * values saved in the asset replace them.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "QuavovelData", menuName = "Bowling ScritableObject/QuavovelData", order = 11)]
public class QuavovelData : ScriptableObject {

    public URL url;
    public StringConst stringConst;
    public FirstLoginReward firstLoginReward;

    [System.Serializable]
    public class StringConst
    {
        /// <summary>
        /// Begins with a comma and a space, so it is meant to follow other text rather than stand
        /// alone.
        /// </summary>
        public string CredBonusMessage = ", Your FREE Coins are ready to collect! Get in and challenge someone now!";
        public string JackpotMessage = "Your Jackpot expires in 4 Hours! Play now to claim it! 💰";
        public string StarterPackMessage = "The Starter Pack expires in 4 Hours! Don't miss this GREAT deal! 💸";
    }

    [System.Serializable]
	public class URL
    {
        /// <summary>
        /// Every entry here is a plain string with a default, and each can be overridden in the
        /// asset.
        /// </summary>
        public string supportUrl = "http://studio.example/contact-us/";

		public string contactEmailId = "support@studio.example";

        public string termAndConditionUrl = "http://studio.example/terms-conditions/";

        public string privacyPolicyUrl = "http://studio.example/privacy-policy/";

        public string moreGameAndroid = "https://play.google.com/store/apps/developer?id=DEVELOPER_ID";

        public string moreGame = "https://itunes.apple.com/us/developer/DEVELOPER_NAME/idDEVELOPER_ID?uo=4/";

        /// <summary>
        /// The iOS review link uses the store app scheme rather than a web scheme.
        /// </summary>
        public string rateUs_ios = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=APP_STORE_ID&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software";

        public string rateUs_android = "market://details?id=PACKAGE_ID";
    }

    [System.Serializable]
    public class FirstLoginReward
    {
        /// <summary>
        /// A public field, so it is serialized with or without the attribute. It defaults to 5
        /// diamonds.
        /// </summary>
        [SerializeField]
        public int diamond = 5;
    }

}
