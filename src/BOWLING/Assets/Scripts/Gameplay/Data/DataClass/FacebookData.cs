/*
 * Social feature settings: refresh intervals, request and confirmation timers, coin gifts for
 * invites and requests, the gift currency and cooldowns before actions can repeat.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "FacebookData", menuName = "Bowling ScritableObject/FacebookData", order = 13)]
public class FacebookData : ScriptableObject
{

    public Common common;

    /// <summary>
    /// The two currencies a gift can be sent in, chosen by currencyOptedForGift.
    /// </summary>
    public enum giftCurrencyType
    {
        CRED,
        DIAMOND
    }

    [System.Serializable]
    public class Common
    {
        public int refreshOnlineFriendsInterval;
        public int refreshProfilePicInterval;
        public int showRequestTime;
        public int confirmationTime;
        public int coinGiftOnFBInvite;
        public int coinGiftOnSendRequest;
        public giftCurrencyType currencyOptedForGift;
        public int cantPlayRightNowTime;
        /// <summary>
        /// The waitTime fields are separate integer cooldowns, one for each action.
        /// </summary>
        public int waitTimeToSendPlayRequestAgain;
        public int waitTimeToSendChallengeAgain;
        public int waitTimeToSendGiftAgain;
        public int waitTimeToInviteFriendAgain;
    }
}
