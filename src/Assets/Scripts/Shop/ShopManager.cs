/*
 * Drives the shop screen. It turns the shop and promotion data held by ClassReferencesData into
 * ShopInfo cards, lays them out in two-card sets under ShopZone's creds or diamonds container, and
 * starts a store purchase through IAPManager when a card is clicked. shopClick is the main path:
 * it rebuilds ShopInfo, resets the zone, shows one tab and fills its container.
 * updatePriceFromiTunes writes store prices back into the shared data, so later rebuilds pick them
 * up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;

namespace Com.Quavovel.Bowling.Shop
{

    [RequireComponent(typeof(ShopZone))]
    public class ShopManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so it refers to the most recently awakened ShopManager.
        /// </summary>
        public static ShopManager _instance;
        ShopInfo info = null;
        public ShopZone _sZone;

        /// <summary>
        /// Cards per set. It must not exceed the slots in the set prefab's ShopSetZone.cards,
        /// because populateCards indexes those slots from 0.
        /// </summary>
        int numberOfCardsInSet = 2;
        int widthOfSet = 640;

        /// <summary>
        /// Lazily fills _sZone from this GameObject, which RequireComponent makes carry a ShopZone.
        /// A value assigned in the Inspector is used as it is.
        /// </summary>
        public ShopZone sZone
        {
            get
            {
                if (_sZone == null)
                {
                    try
                    {
                        _sZone = GetComponent<ShopZone>();
                    }
                    catch (Exception ec)
                    {
                        _sZone = gameObject.transform.GetComponent<ShopZone>();
                        if (_sZone == null)
                        {
                            Debug.LogError("New");
                        }

                    }
                }
                return _sZone;
            }
        }

        private void Awake()
        {
            _instance = this;
        }

        public void onShopOpen()
        {
            shopClick(ShopItemType.CREDS);
        }

        public void onShopClose()
        {
            sZone.makeShopActive(false);
        }

        public void onClickCred()
        {
            Debug.Log("onClickCred");
            // shopClick below resets the zone and calls activeBtn again, so the tab that ends up
            // visible is the one shopClick sets.
            sZone.makeShopActive(true);
            sZone.activeBtn(ShopItemType.CREDS);
            shopClick(ShopItemType.CREDS);
        }

        public void onClickDiamond()
        {
            sZone.makeShopActive(true);
            sZone.activeBtn(ShopItemType.DIAMONDS);
            shopClick(ShopItemType.DIAMONDS);
        }

        public void ItuneConnectingPanel(bool status)
        {
            LoadingScreen.instance.ShowLoading("Connecting to Google Store");
        }
        public void CloseLoadingPanel()
        {
            LoadingScreen.instance.HideLoading();
        }

        public void BacktoSelectionPanel()
        {
            sZone.makeShopActive(false);
        }


        public void BackToHomeScreen()
        {
            sZone.selectionPanel.SetActive(false);
        }

        public void OnBallPurchaseClicked()
        {
            ObjectGenerator.GenerateObject("UI/ShopScreen");
            sZone.selectionPanel.SetActive(false);
        }

        private void initiateCards(ShopInfo info)
        {

            sZone.resetZoneState();
        }

        /// <summary>
        /// Creates one cardSetPrefab instance per set under parent, enables its slots in order and
        /// binds them to consecutive cards. For 5 cards in sets of 2, requiredSetCount is ceil(5/2)
        /// = 3. Set 0 takes cards 0 and 1, set 1 takes 2 and 3, and set 2 takes only card 4 because
        /// endIndex is clamped from 6 to 5.
        /// </summary>
        private void populateCards(IList<ShopInfo.Card> info, ShopItemType type, Transform parent)
        {
            int cardCount = info.Count;
            int requiredSetCount = Mathf.CeilToInt((float)cardCount / (float)numberOfCardsInSet);

            for (int i = 0; i < requiredSetCount; i++)
            {
                GameObject set = Instantiate(sZone.cardSetPrefab);
                set.transform.SetParent(parent);

                // SetParent keeps world scale by default, which can leave a non-unit local scale
                // under a scaled canvas. Resetting it to 1 makes every set match the layout.
                set.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);

                int endIndex = (i + 1) * numberOfCardsInSet;
                endIndex = (endIndex >= cardCount) ? cardCount : endIndex;

                // The slot index restarts at 0 in every set, while j keeps counting through the
                // whole card list.
                int cardIndex = 0;

                ShopSetZone shopSetZone = set.GetComponent<ShopSetZone>();

                for (int j = numberOfCardsInSet * i; j < endIndex; j++)
                {
                    shopSetZone.cards[cardIndex].SetActive(true);
                    CardZone cardZone = shopSetZone.cards[cardIndex].GetComponent<CardZone>();

                    // cardZone is declared inside the loop, so each closure keeps its own card and
                    // reads cardId and product_ID when the click happens.
                    ShopItemType cardType = type;
                    cardZone.setData(info[j], new UnityAction(() =>
                    {

                        switch (cardType)
                        {
                            case ShopItemType.CREDS:
                                Debug.Log("Cred Clicked : " + cardZone.cardId);
                                buyCred(cardZone.cardId,cardZone.product_ID);
                                break;
                            case ShopItemType.DIAMONDS:
                                {
                                    Debug.Log("Diamond Clicked : " + cardZone.cardId);
                                    buyDiamond(cardZone.cardId, cardZone.product_ID);
                                }
                                break;
                        }
                    }));

                    cardIndex++;
                }
            }


        }

        public void coinsclick()

        {

        }


        /// <summary>
        /// Rebuilds ShopInfo from the data on every call, so prices written by
        /// updatePriceFromiTunes reach new cards. initiateCards hides both tabs before the chosen
        /// one is shown.
        /// </summary>
        public void shopClick(ShopItemType type)
        {
            Debug.Log("shopClick");
            info = getShopData();
            initiateCards(info);
            switch (type)
            {
                case ShopItemType.CREDS:
                    sZone.activeBtn(ShopItemType.CREDS);
                    // Cards are instantiated only while the container holds fewer than two
                    // children. Otherwise the existing sets stay as they are, and the freshly
                    // built info is not laid out.
                    if (sZone.ccardContainer.childCount < 2)
                    {
                        populateCards(info.creds, ShopItemType.CREDS, sZone.ccardContainer);

                    }
                    break;
                case ShopItemType.DIAMONDS:
                    sZone.activeBtn(ShopItemType.DIAMONDS);
                    if (sZone.dcardContainer.childCount < 2)
                    {
                        populateCards(info.diamonds, ShopItemType.DIAMONDS, sZone.dcardContainer);
                    }
                    Debug.Log("Diamo");
                    break;
            }
        }

        public void buyPack(int cardId)
        {

        }

        public void buyBag(CardZone cardZone, int ClaimableCount)
        {
        }

        private void UpdateBagUI(ShopCategoryData myBagData, CardZone cardZone)
        {
        }

        /// <summary>
        /// Fills the shared purchase panel from a card and shows it. After it runs, each button
        /// handler removes every listener from its own button.
        /// </summary>
        private void showPurchaseInfo(ShopCategoryData myBagData, CardZone cardZone)
        {
            //@@ purchase window to buy more coins
            ShopZone.PurchaseInfo purchaseInfo = sZone.purchaseInfo;
            int cardId = cardZone.cardId;
            purchaseInfo.IconImage.sprite = cardZone.currencyIcon.sprite;
            purchaseInfo.Price.text = cardZone.InGameMoneyPrice.text;

            purchaseInfo.Title.text = string.Format("{0:#,###0}", cardZone.title.ToString());
            purchaseInfo.ItemImage.sprite = cardZone.baseImg.sprite;
            purchaseInfo.PurchaseInfoParent.SetActive(true);
            purchaseInfo.BuyButton.onClick.AddListener(delegate
            {
                purchaseInfo.PurchaseInfoParent.SetActive(false);
                UpdateBagUI(myBagData, cardZone);
                purchaseInfo.BuyButton.onClick.RemoveAllListeners();
            });

            purchaseInfo.CloseButon.onClick.AddListener(delegate
            {
                purchaseInfo.PurchaseInfoParent.SetActive(false);
                purchaseInfo.CloseButon.onClick.RemoveAllListeners();
            });
        }

        private bool haveSufficientCurrency(ShopCategoryData myBagData)
        {
            return false;
        }

        /// <summary>
        /// Sends the player to the tab that sells the missing currency: HARD opens diamonds and
        /// SOFT opens creds. Any other currency does nothing.
        /// </summary>
        private void handleNotEnoughCurrency(ShopCategoryData myBagData)
        {
            if (myBagData.CostCurrency == CurrencyType.HARD)
            {
                onClickDiamond();
            }
            else if (myBagData.CostCurrency == CurrencyType.SOFT)
            {
                onClickCred();
            }

        }

        /// <summary>
        /// Starts the store purchase for the card's product ID, then shows the loading screen.
        /// CloseLoadingPanel hides it again.
        /// </summary>
        public void buyCred(int cardId, string product_ID)
        {
            IAPManager.instance.PurchesProduct(product_ID);
            ItuneConnectingPanel(true);
        }

        public void buyDiamond(int cardId,string product_ID)
        {
            OnDimondPurchase(product_ID);
            ItuneConnectingPanel(true);
        }

        public void OnDimondPurchase(string productId)
        {
            IAPManager.instance.PurchesProduct(productId);
        }

        /// <summary>
        /// For each category, reads the item count first. Then, for each index, it combines the
        /// item data with the promotion at the same index into a Card. Both categories need a
        /// promotion entry holding at least that many cards, or the lookup throws or the Card
        /// constructor receives null.
        /// </summary>
        private ShopInfo getShopData()
        {
            List<ShopInfo.Card> credsData = new List<ShopInfo.Card>();
            List<ShopInfo.Card> diamondsData = new List<ShopInfo.Card>();

            int count = ReturnShopData<int>(shopDataRetType.shopCategoryItemCount, ShopItemType.CREDS);
            for (int i = 0; i < count; i++)
            {
                ShopCategoryData shopData = ReturnShopData<ShopCategoryData>(shopDataRetType.shopCategoryItemData, ShopItemType.CREDS, i);
                credsData.Add(new ShopInfo.Card(i, shopData, ShopItemType.CREDS, getPromotionDataForCard<PromotionCard>(promotionsDataRetType.promotionOnCard, ShopItemType.CREDS, i), sZone.credsImages, sZone.promotionalImages, sZone.offerImages));
            }

            count = ReturnShopData<int>(shopDataRetType.shopCategoryItemCount, ShopItemType.DIAMONDS);
            for (int i = 0; i < count; i++)
            {
                ShopCategoryData shopData = ReturnShopData<ShopCategoryData>(shopDataRetType.shopCategoryItemData, ShopItemType.DIAMONDS, i);
                diamondsData.Add(new ShopInfo.Card(i, shopData, ShopItemType.DIAMONDS, getPromotionDataForCard<PromotionCard>(promotionsDataRetType.promotionOnCard, ShopItemType.DIAMONDS, i), sZone.diamondsImages, sZone.promotionalImages, sZone.offerImages));
            }


            ShopInfo si = new ShopInfo(credsData, diamondsData);
            return si;
        }


        /// <summary>
        /// Looks up data in ClassReferencesData.instance.shopData.shopData by category type.
        /// Convert.ChangeType returns the object unchanged when T is its own type. For a mismatched
        /// T, the exception is swallowed and default(T) is returned, as it is for an unmatched type
        /// value.
        /// </summary>
        public T ReturnShopData<T>(shopDataRetType type, ShopItemType itemType, int index = 0)
        {
            T returnObject = default(T);
            if (type == shopDataRetType.shopCategoryData)
            {
                ShopCategory shopCategroyData = null;
                for (int i = 0; i < ClassReferencesData.instance.shopData.shopData.Length; i++)
                {
                    if (ClassReferencesData.instance.shopData.shopData[i].Type == itemType)
                    {
                        shopCategroyData = ClassReferencesData.instance.shopData.shopData[i];
                        break;
                    }
                }
                try
                {
                    returnObject = (T)Convert.ChangeType(shopCategroyData, typeof(T));
                }
                catch (Exception ec) { };
            }
            else if (type == shopDataRetType.shopCategoryItemData)
            {
                ShopCategoryData shopItemData = null;
                for (int i = 0; i < ClassReferencesData.instance.shopData.shopData.Length; i++)
                {
                    if (ClassReferencesData.instance.shopData.shopData[i].Type == itemType)
                    {
                        // Uses the first category with a matching type. An index past its
                        // ShopCatData length throws here, outside the try.
                        shopItemData = ClassReferencesData.instance.shopData.shopData[i].ShopCatData[index];
                        break;
                    }
                }
                try
                {
                    returnObject = (T)Convert.ChangeType(shopItemData, typeof(T));
                }
                catch (Exception ec) { };
            }
            else if (type == shopDataRetType.shopCategoryItemCount)
            {
                int countOfItems = 0;
                for (int i = 0; i < ClassReferencesData.instance.shopData.shopData.Length; i++)
                {
                    // This loop has no break, so when several categories share a type, the last
                    // one's length wins. With no match, the count is 0.
                    if (ClassReferencesData.instance.shopData.shopData[i].Type == itemType)
                    {
                        countOfItems = ClassReferencesData.instance.shopData.shopData[i].ShopCatData.Length;
                    }
                }
                try
                {
                    returnObject = (T)Convert.ChangeType(countOfItems, typeof(T));
                }
                catch (Exception ec) { };
            }
            return returnObject;
        }

        /// <summary>
        /// Follows the same pattern as ReturnShopData, over promotionsData. promotionOnCard needs a
        /// real index, because the default of -1 makes the CardPromotions lookup throw.
        /// promotionOnType returns the whole category, and promotionImageCount returns the number
        /// of promotional image names.
        /// </summary>
        public T getPromotionDataForCard<T>(promotionsDataRetType returnType, ShopItemType itemType, int index = -1)
        {
            T returnObject = default(T);
            if (returnType == promotionsDataRetType.promotionOnCard)
            {
                // If no category matches, this stays null, Convert.ChangeType returns null for a
                // reference type, and the caller gets null.
                PromotionCard shopPromotionData = null;

                foreach (var categoryData in ClassReferencesData.instance.promotionsData.ShopCardpromotions)
                {
                    if (categoryData.CardType == itemType)
                    {
                        shopPromotionData = categoryData.CardPromotions[index];
                        break;
                    }
                }
                try
                {
                    returnObject = (T)Convert.ChangeType(shopPromotionData, typeof(T));
                }
                catch (Exception ec) { };
            }
            else if (returnType == promotionsDataRetType.promotionOnType)
            {
                PromotionShopCategory shopPromotionData = null;

                foreach (var categoryData in ClassReferencesData.instance.promotionsData.ShopCardpromotions)
                {
                    if (categoryData.CardType == itemType)
                    {
                        shopPromotionData = categoryData;
                        break;
                    }
                }
                try
                {
                    returnObject = (T)Convert.ChangeType(shopPromotionData, typeof(T));
                }
                catch (Exception ec) { };
            }
            else if (returnType == promotionsDataRetType.promotionImageCount)
            {
                int countOfPromotionTags = ClassReferencesData.instance.promotionsData.PromotionalImagesnames.Length;

                try
                {
                    returnObject = (T)Convert.ChangeType(countOfPromotionTags, typeof(T));
                }
                catch (Exception ec) { };
            }
            return returnObject;
        }

        #region  Price Localization

        /// <summary>
        /// Writes a store price string into LocalizedCost of the first CREDS or DIAMONDS item in
        /// each category whose Product_ID equals product_id, compared ordinally. The break leaves
        /// only the inner loop, so every such category is still searched.
        /// </summary>
        public void updatePriceFromiTunes(string product_id, string price)
        {
            int len = ClassReferencesData.instance.shopData.shopData.Length;
            for (int i = 0; i < len; i++)
            {
                ShopItemType shopType = ClassReferencesData.instance.shopData.shopData[i].Type;
                if (shopType == ShopItemType.DIAMONDS || shopType == ShopItemType.CREDS)
                {
                    int axis_iCount = ClassReferencesData.instance.shopData.shopData[i].ShopCatData.Length;
                    ShopCategoryData[] categoryType = ClassReferencesData.instance.shopData.shopData[i].ShopCatData;
                    for (int k = 0; k < axis_iCount; k++)
                    {
                        if (String.Equals(categoryType[k].Product_ID, product_id))
                        {
                            categoryType[k].LocalizedCost = price;
                            break;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
