using UnityEngine;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Shop;

[CreateAssetMenu(fileName = "PromotionsData", menuName = "Bowling ScritableObject/PromotionsData", order = 5)]
public class PromotionsData : ScriptableObject
{
    public PromotionalPopUpData[] PromotionalPopUpData;
    public PromotionShopCategory[] ShopCardpromotions;
    public string[] PromotionalImagesnames;
    public SevenDayPrizeInfo[] sevenDaysprizeInfo;
}

[System.Serializable]
public class PromotionalPopUpData
{
    public string promotionID;
    public Packtype typeofPack;
    public string PromoProductId;
    public string PromoPopCost;
    public string priceWithoutDiscount;
    public string saving_Percentage;
    public string Coins;
    public string Diamonds;
    public BallType ballType;
    public string ball_Name;
    public int tShirtId;
    public string clothesID;
    public int afterNumberofGames;
    public int afterNumberofSessions;
    public int levelRequired;
    public int numberOfOccurences;
    public string countryCode;
}

[System.Serializable]
public class PromotionShopCategory
{
    public ShopItemType CardType;
    public PromotionCard[] CardPromotions;
}

[System.Serializable]
public class PromotionCard
{
    public PromotionTagType Tag;
    public string PromoText;
    public float ValueChangePercentage;
    public string TypeOfCard;
    public string RealRewardNumber;
}
