namespace Com.Quavovel.Bowling.Shop
{
    // What a shop card sells.
    public enum ShopItemType
    {
        CREDS,
        DIAMONDS,
        BOTH
    }

    // What a shop card costs: real money, diamonds (hard) or coins (soft).
    public enum CurrencyType
    {
        REAL_MONEY,
        HARD,
        SOFT
    }

    // Ribbon on a promoted shop card.
    public enum PromotionTagType
    {
        MOST_POPULAR,
        BEST_VALUE
    }

    // Offer tag on a shop card.
    public enum OfferTagType
    {
        NONE,
        OFFER_AVAILABLE
    }

    // What ShopManager.ReturnShopData / IAPManager.ReturnShopData returns.
    public enum shopDataRetType
    {
        shopCategory,
        shopCategoryData,
        shopCategoryItemCount,
        shopCategoryItemData
    }

    // What ShopManager.getPromotionDataForCard returns.
    public enum promotionsDataRetType
    {
        promotionOnCard,
        promotionOnType,
        promotionImageCount
    }
}
