/*
 * Controls one purchasable gear tile. setDataGear fills it from a GearInfo.Icon, keys it by
 * textureid plus iconId, shows it grey with its price while that key is missing from the stash's
 * itemPurchased list, and wires its button. A click lights this tile, clears every tile in the
 * sibling GearSetZone panels and offers the buy button if the item is still unbought. OnBuyButtun
 * checks connectivity and balance before opening a shortfall popup or the purchase popup, and a
 * matching purchase-complete event marks the tile as owned.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Network;

namespace Com.Quavovel.Bowling.Gear
{
    public class IconZone : MonoBehaviour
    {
        /// <summary>
        /// Tile background: greySprite while the item is priced and unbought, Bluesprite once it is
        /// owned or free.
        /// </summary>
        public Image box;
        public Sprite greySprite;
        public Sprite Bluesprite;
        public int iconId;
        public string textureid;
        public Image iconImage;
        public Button click;
        public Transform buyButton;
        public Text priceAmountText;
        public Text beforetext;
        public Text nameText;
        public Transform glow;
        public Image currecnyImage, beforeImage;
        /// <summary>
        /// Currency of the price; setDataGear turns NONE into HARDCURRENCY, so only SOFTCURRENCY
        /// shows the coin.
        /// </summary>
        public Currency type;
        /// <summary>
        /// Purchase key made of textureid followed by iconId, matched against itemPurchased and
        /// against the purchase-complete event.
        /// </summary>
        private string itemid;
        private string name;
        /// <summary>
        /// Price copied from the icon data and compared with the player's balance in OnBuyButtun.
        /// </summary>
        [HideInInspector]
        public int amount;
        /// <summary>
        /// Icon data from the last setDataGear call; sibling tiles' click handlers pass it back
        /// into DeactiveAll.
        /// </summary>
        public GearInfo.Icon infoinCode;
        private int count = 0;
        /// <summary>
        /// Drops every listener, the glow handler included, so a tile refilled by setDataGear does
        /// not keep handlers from its earlier data.
        /// </summary>
        private void resetZoneState()
        {
            click.onClick.RemoveAllListeners();
        }
        private void OnEnable()
        {
            // Subscribed only while enabled; the matching unsubscribe in OnDisable keeps a
            // re-enabled tile from being added twice.
            EventManager.OnItemPurchasedComplete += OnBuyComplete;
        }
        private void OnDisable()
        {
            EventManager.OnItemPurchasedComplete -= OnBuyComplete;
        }
        /// <summary>
        /// Finds the tile's category by comparing textureid with the constantID of the first entry
        /// of each gear list for the avatar's gender, then lights the glow if iconId equals the
        /// selected ID saved for that category. It only turns the glow on, so an existing glow
        /// stays until DeactiveAll runs.
        /// </summary>
        void ShowGlowOnLastSelected()
        {
            if (GearManager._instance.typeOfGender == GenderType.FEMALE)
            {

                if (ClassReferencesData.instance.gearData.femaleData.top[0].constantID == textureid)
                {
                    if (iconId == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID)
                    {
                        ExtensionMethods.SetActive(glow, true);
                    }
                }
                else if (ClassReferencesData.instance.gearData.femaleData.bottom[0].constantID == textureid)
                {

                    if (iconId == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID)
                    {
                        ExtensionMethods.SetActive(glow, true);
                    }
                }
                else if (ClassReferencesData.instance.gearData.femaleData.shoes[0].constantID == textureid)
                {
                    if (iconId == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesID)
                    {
                        ExtensionMethods.SetActive(glow, true);
                    }
                }
                else if (ClassReferencesData.instance.gearData.parentCharacter[0].constantID == textureid)
                {
                    if (iconId == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID)
                    {
                        ExtensionMethods.SetActive(glow, true);
                    }
                }


            }
            else
            {
                if (ClassReferencesData.instance.gearData.maleData.top[0].constantID == textureid)
                {
                    if (iconId == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID)
                    {
                        ExtensionMethods.SetActive(glow, true);
                    }
                }
                else if (ClassReferencesData.instance.gearData.maleData.bottom[0].constantID == textureid)
                {

                    if (iconId == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID)
                    {
                        ExtensionMethods.SetActive(glow, true);
                    }
                }
                else if (ClassReferencesData.instance.gearData.maleData.shoes[0].constantID == textureid)
                {
                    if (iconId == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID)
                    {
                        ExtensionMethods.SetActive(glow, true);
                    }
                }
                else if (ClassReferencesData.instance.gearData.maleData.set[0].top.constantID + ClassReferencesData.instance.gearData.maleData.set[1].bottom.constantID + ClassReferencesData.instance.gearData.maleData.set[1].shoes.constantID == textureid)
                {
                    if (iconId == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetID)
                    {
                        ExtensionMethods.SetActive(glow, true);
                    }
                }
                else if (ClassReferencesData.instance.gearData.parentCharacter[0].constantID == textureid)
                {
                    if (iconId == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID)
                    {
                        ExtensionMethods.SetActive(glow, true);
                    }
                }
            }

        }
        /// <summary>
        /// Uses the same category tests as ShowGlowOnLastSelected but writes iconId into that
        /// category's selected ID, so later refreshes show this item as chosen. Gender is tested
        /// the other way round here: anything other than MALE takes the female branch.
        /// </summary>
        void MakeSelectedIfBuy()
        {
            if (GearManager._instance.typeOfGender == GenderType.MALE)
            {
                if (ClassReferencesData.instance.gearData.maleData.top[0].constantID == textureid)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID = iconId;
                }
                else if (ClassReferencesData.instance.gearData.maleData.bottom[0].constantID == textureid)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID = iconId;
                }
                else if (ClassReferencesData.instance.gearData.maleData.shoes[0].constantID == textureid)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID = iconId;
                }
                else if (ClassReferencesData.instance.gearData.maleData.set[0].top.constantID + ClassReferencesData.instance.gearData.maleData.set[1].bottom.constantID + ClassReferencesData.instance.gearData.maleData.set[1].shoes.constantID == textureid)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetID = iconId;
                }
                else if (ClassReferencesData.instance.gearData.parentCharacter[0].constantID == textureid)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID = iconId;
                }
            }
            else
            {
                if (ClassReferencesData.instance.gearData.femaleData.top[0].constantID == textureid)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID = iconId;
                }
                else if (ClassReferencesData.instance.gearData.femaleData.bottom[0].constantID == textureid)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID = iconId;
                }
                else if (ClassReferencesData.instance.gearData.femaleData.shoes[0].constantID == textureid)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesID = iconId;
                }
                else if (ClassReferencesData.instance.gearData.femaleData.set[0].top.constantID + ClassReferencesData.instance.gearData.maleData.set[1].bottom.constantID + ClassReferencesData.instance.gearData.maleData.set[1].shoes.constantID == textureid)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleSetID = iconId;
                }
                else if (ClassReferencesData.instance.gearData.parentCharacter[0].constantID == textureid)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID = iconId;
                }
            }

        }
        /// <summary>
        /// Fills the tile and wires its click; action is the caller's handler and runs before this
        /// tile's own glow handler, because UnityEvent listeners run in the order they were added.
        /// </summary>
        public void setDataGear(GearInfo.Icon info, UnityEngine.Events.UnityAction action)
        {
            infoinCode = info;

             type = info.type;
            // NONE is shown and charged as hard currency.
            if (type == Currency.NONE)
            {
                type = Currency.HARDCURRENCY;
            }
            if (type == Currency.SOFTCURRENCY)
            {
                currecnyImage.sprite = GearManager._instance.gzone.coin;
                beforeImage.sprite = GearManager._instance.gzone.coin;

            }
            else
            {
                currecnyImage.sprite = GearManager._instance.gzone.diamond;
                beforeImage.sprite = GearManager._instance.gzone.diamond;

            }
            amount = info.amount;
            // Clears old listeners before the two AddListener calls below.
            resetZoneState();
            iconId = info.iconId;
            iconImage.sprite = info.iconImg;
            textureid =  info.textureid;
            // Example: textureid "top" and iconId 4 give the key "top4".
            itemid = info.textureid + info.iconId.ToString();

            // Priced and not in itemPurchased: grey box with the price in beforetext. Already
            // bought, or an amount of zero or below: blue box and no price. The buy button starts
            // hidden in every case.
            if (info.amount > 0)
            {
                if (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Contains(itemid))
                {
                    box.sprite = greySprite;
                    ExtensionMethods.SetActive(beforetext.transform, true);
                    beforetext.text = info.amount.ToString();
                    ExtensionMethods.SetActive(buyButton, false);
                }
                else
                {
                    ExtensionMethods.SetActive(beforetext.transform, false);
                    ExtensionMethods.SetActive(buyButton, false);
                    box.sprite = Bluesprite;
                }
            }
            else
            {
                ExtensionMethods.SetActive(beforetext.transform, false);
                ExtensionMethods.SetActive(buyButton, false);
                box.sprite = Bluesprite;

            }

            click.onClick.AddListener(action);
            click.onClick.AddListener(() =>
            {
                ExtensionMethods.SetActive(glow, true);
                // Walks up three parents to the panel that holds the GearSetZone children; every
                // child needs a GearSetZone and every iconsset entry an IconZone. Each entry's
                // DeactiveAll gets that entry's own key and data, which clears its glow and buy
                // button and shows its price again if it is still unbought.
                for (int i = 0; i < gameObject.transform.parent.parent.parent.childCount; i++)
                {
                    for (int j = 0; j < gameObject.transform.parent.parent.parent.GetChild(i).GetComponent<GearSetZone>().iconsset.Length; j++)
                    {
                        gameObject.transform.parent.parent.parent.GetChild(i).GetComponent<GearSetZone>().iconsset[j].GetComponent<IconZone>().DeactiveAll(gameObject.transform.parent.parent.parent.GetChild(i).GetComponent<GearSetZone>().iconsset[j].GetComponent<IconZone>().itemid, gameObject.transform.parent.parent.parent.GetChild(i).GetComponent<GearSetZone>().iconsset[j].GetComponent<IconZone>().infoinCode);
                    }
                }
                // Turns this tile's glow back on, because the loop above also cleared it when it
                // reached this tile.
                ExtensionMethods.SetActive(glow, true);

                // The buy button appears only for priced items still absent from itemPurchased;
                // the price label hides in either case, and the price moves to the button.
                if (info.amount > 0 && !DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Contains(itemid))
                {
                    FillButtunInfo(info);
                    ExtensionMethods.SetActive(buyButton, true);
                }
                ExtensionMethods.SetActive(beforetext.transform, false);





            });
            ShowGlowOnLastSelected();
        }
        /// <summary>
        /// Called on every tile by a sibling's click handler. Example: an unbought item priced 300
        /// loses its glow and buy button and shows "300" again.
        /// </summary>
        public void DeactiveAll(string itemida, GearInfo.Icon infoa)
        {
            ExtensionMethods.SetActive(buyButton, false);
            ExtensionMethods.SetActive(glow, false);
            if (infoa.amount > 0)
            {
                if (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Contains(itemida))
                {
                    ExtensionMethods.SetActive(beforetext.transform, true);
                    beforetext.text = infoa.amount.ToString();
                }
            }
        }
        /// <summary>
        /// TryParse on an int's own text always succeeds. The format "#,###0" adds group separators
        /// and keeps at least one digit: 12500 becomes "12,500" under a culture that groups with
        /// commas, and 0 becomes "0".
        /// </summary>
        private void FillButtunInfo(GearInfo.Icon info)
        {
            long value;
            bool success = long.TryParse(info.amount.ToString(), out value);
            priceAmountText.text = string.Format("{0:#,###0}", value);
        }
        public void OnBuyButtun()
        {
            // The sound plays before the connectivity check, so an offline tap still clicks but
            // does nothing else.
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            if (!NetworkManager.internetReachability)
            {
                return;
            }
            // Example: a price of 500 in soft currency with a balance of 320 opens the shortfall
            // popup with a difference of 180. A price equal to the balance passes through to the
            // purchase popup.
            if (type == Currency.SOFTCURRENCY && amount > DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency)
            {
                int coinsDiff = amount - DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency;
                // The shortfall popup is built from the UI/NotEnoughCD resource once, cached on
                // the controller script and reused after that.
                if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp != null)
                {
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp.SetActive(true);
                }
                else
                {
                    GameObject popUp = ObjectGenerator.GenerateUI("UI/NotEnoughCD");
                    popUp.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp = popUp;
                }
                if (ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager != null)
                {
                    ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager.NotEnoughCoins(coinsDiff, "Buy");

                }


            }
            else if (type == Currency.HARDCURRENCY && amount > DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency)
            {
                // Same flow for hard currency, reporting the diamond difference.
                int dimondsDiff = amount - DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.HardCurrency;
                if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp != null)
                {
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp.SetActive(true);
                }
                else
                {
                    GameObject popUp = ObjectGenerator.GenerateUI("UI/NotEnoughCD");
                    popUp.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                    ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp = popUp;
                }
                if (ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager != null)
                {
                    ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager.NotEnoughDimond(dimondsDiff, "Buy");
                    
                }
            }
            else
            {
                InitiateBuyPopUp();
            }
        }
        /// <summary>
        /// Builds the confirmation popup under mainObj's great-grandparent and gives it the price,
        /// formatted text, sprites, purchase key and currency; this tile reacts later through
        /// OnBuyComplete when the purchase-complete event carries its key.
        /// </summary>
        void InitiateBuyPopUp()
        {
            long value;
            bool success = long.TryParse(amount.ToString(), out value);
            DashboardProfile.Instance.ShowDashboardElements(false, false, false, false, false, true, false, false);
            GameObject purchasePU = ObjectGenerator.GenerateUI("UI/ItemPurchasePopUp");
            purchasePU.transform.SetParent(GearManager._instance.gzone.mainObj.parent.parent.parent, false);
            purchasePU.GetComponent<PurchaseGearitemPopUP>().amount = amount;
            purchasePU.GetComponent<PurchaseGearitemPopUP>().amountText.text = string.Format("{0:#,###0}", value);
            purchasePU.GetComponent<PurchaseGearitemPopUP>().itemImage.sprite = iconImage.sprite;
            purchasePU.GetComponent<PurchaseGearitemPopUP>().itemID = itemid;
            purchasePU.GetComponent<PurchaseGearitemPopUP>().currencyImage.sprite = currecnyImage.sprite;
            purchasePU.GetComponent<PurchaseGearitemPopUP>().type = type;
        }
        /// <summary>
        /// Every enabled tile receives the event. Only the tile whose key matches switches to
        /// owned, counts toward the outfit achievement and, if its glow is on, becomes the selected
        /// item for its category.
        /// </summary>
        public void OnBuyComplete(string itemId)
        {
            if (itemId == itemid)
            {
                ExtensionMethods.SetActive(buyButton, false);
                box.sprite = Bluesprite;
                AchievementController.Instance.BuyCoolOutfits();
                if (glow.gameObject.activeSelf)
                {
                    MakeSelectedIfBuy();
                }

            }
            // Runs on each subscribed tile for every event, whether or not the key matches.
            DashboardProfile.Instance.ShowDashBoard();
        }

        public void SetTexture()
        {
        }

    }
}
