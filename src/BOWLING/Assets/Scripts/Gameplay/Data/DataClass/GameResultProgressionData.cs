using UnityEngine;

[CreateAssetMenu(fileName = "GameResultProgressionData", menuName = "Bowling ScritableObject/GameResultProgressionData", order = 3)]
public class GameResultProgressionData : ScriptableObject
{
    public ProgressionData progressionData;
    public CredBoostData credBoostData;
    public PushNotification pushNotification;

    public float ballNotificationOffTime;
    public int facebookPromoPopUpModulasValue;

    [System.Serializable]
    public class ProgressionData
    {
        public Level[] level;
    }

    [System.Serializable]
    public class Level
    {
        public int playerLevel;
        public int xpRequired;
        public string titleName;
        public int dailyCredBonus;
    }

    [System.Serializable]
    public class CredBoostData
    {
        public string textOnCredFull;
        public string textOnCredNotFull;
        public int bonusTimeInMinutes;
    }

    [System.Serializable]
    public class PushNotification
    {
        public int StarterPackTime;
    }
}
