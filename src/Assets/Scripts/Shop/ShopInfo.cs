/*
 * Builds the data the shop screen shows: ShopInfo holds two lists of Card, and each Card is filled
 * in its constructor from one shop data entry, its promotion info and the sprite sets passed in.
 * The constructor copies the product id, cost and currency, picks a base image by card id, and
 * turns the promotion tag and offer percentage into sprites through two private lookup helpers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Com.Quavovel.Bowling.Shop
{
    public class ShopInfo
    {
        public IList<Card> creds = null;
        public IList<Card> diamonds = null;

        /// <summary>
        /// Both lists are kept by reference, so later changes the caller makes to them show through
        /// here.
        /// </summary>
        public ShopInfo(IList<Card> creds, IList<Card> diamonds)
        {
            this.creds = creds;
            this.diamonds = diamonds;
        }

        public class Card
        {
            public int cardId;
            public string title;
            public string internationalTitle;
            public string cost;
            public string localizeCost;
            public string offerText;
            public string productID;
            public float offerPrice;
            public string elementType;
            public string realRewardNumber;
            public Sprite baseImg;
            public Sprite tagImg;
            public Sprite offerImg;
            public bool offerPrizeTag;
            PromotionCard promotionCard;
            public CurrencyType currencyType;
            public int countToClaim;

            /// <summary>
            /// shopData, promotions and itemsImages are read without null checks, so each must be
            /// non-null.
            /// </summary>
            public Card(int id, ShopCategoryData shopData, ShopItemType shopItemType, PromotionCard promotions, ShopZone.ItemsImages itemsImages, ShopZone.PromotionalImages promoTags, ShopZone.OfferTagImages off)
            {
                this.cardId = id;
                this.productID = shopData.Product_ID;
                this.title = getTitle(shopData, shopItemType);
                this.internationalTitle = getInternationalTitle(shopData, shopItemType);
                // cost is the text form of Cost, while localizeCost keeps the provided localized
                // string unchanged.
                this.cost = shopData.Cost.ToString();
                this.localizeCost = shopData.LocalizedCost;
                this.currencyType = shopData.CostCurrency;
                this.countToClaim = getClaimableNumber(shopData, shopItemType);

                // The bound check leaves baseImg null when id is past the end of BaseImages; with
                // three base images, ids 0 to 2 get one and id 3 gets none.
                if (itemsImages.BaseImages.Length > id)
                {
                    this.baseImg = itemsImages.BaseImages[id];
                }
                this.tagImg = getPromotionalTag(promotions.Tag, promoTags);
                this.offerText = promotions.PromoText;
                this.offerPrice = promotions.ValueChangePercentage;
                // Any positive ValueChangePercentage shows the offer tag: 20 selects
                // OFFER_AVAILABLE and the OfferTag sprite, while 0 or a negative value gives NONE
                // and leaves offerImg null.
                this.offerImg = getOfferAvailableTag(this.offerPrice > 0 ? OfferTagType.OFFER_AVAILABLE : OfferTagType.NONE, off);
                this.elementType = promotions.TypeOfCard;
                this.realRewardNumber = promotions.RealRewardNumber;
            }

            private int getClaimableNumber(ShopCategoryData shopData, ShopItemType shopItemType)
            {
                return 0;
            }

            private string getTitle(ShopCategoryData shopData, ShopItemType shopItemType)
            {
                // The display title is just the text form of Value.
                return shopData.Value.ToString();
            }

            private string getInternationalTitle(ShopCategoryData shopData, ShopItemType shopItemType)
            {
                return shopData.InternationalValue;
            }


            /// <summary>
            /// Only MOST_POPULAR and BEST_VALUE map to sprites; any other tag returns null, so the
            /// card shows no promotional tag.
            /// </summary>
            private Sprite getPromotionalTag(PromotionTagType tag, ShopZone.PromotionalImages promoTags)
            {
                Sprite promoTag = null;
                switch (tag)
                {
                    case PromotionTagType.MOST_POPULAR:
                        promoTag = promoTags.MostPopular;
                        break;
                    case PromotionTagType.BEST_VALUE:
                        promoTag = promoTags.BestValue;
                        break;
                }
                return promoTag;
            }
            /// <summary>
            /// Only OFFER_AVAILABLE yields the OfferTag sprite; NONE and any value not listed
            /// return null.
            /// </summary>
            private Sprite getOfferAvailableTag(OfferTagType tag, ShopZone.OfferTagImages offerTags)
            {
                Sprite offerAvailableTag = null;
                Debug.Log("TAG: " + tag);
                switch (tag)
                {
                    case OfferTagType.NONE:
                        break;
                    case OfferTagType.OFFER_AVAILABLE:
                        offerAvailableTag = offerTags.OfferTag;
                        break;
                }
                return offerAvailableTag;
            }
        }
    }
}
