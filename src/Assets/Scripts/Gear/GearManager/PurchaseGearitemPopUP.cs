using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;

namespace Com.Quavovel.Bowling.Gear
{
    /// <summary>
    /// The pop-up that confirms buying an outfit item (UI/ItemPurchasePopUp); IconZone fills it. Buying takes the
    /// price in coins or diamonds, puts the item in the player's stash, tells the server and the item's icons.
    /// </summary>
    public class PurchaseGearitemPopUP : MonoBehaviour
    {
        public Text amountText;
        public Image itemImage;
        public Image currencyImage;
        [HideInInspector]
        public int amount;
        [HideInInspector]
        public string itemID;
        [HideInInspector]
        public Currency type;

        public void OnBuyButton()
        {
            UserStash stash = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash;
            userStatsData stats = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats;
            if (stash.itemPurchased.Contains(itemID))
            {
                OnCloseButton();
                return;
            }
            if (type == Currency.HARDCURRENCY ? stats.HardCurrency < amount : stats.SoftCurrency < amount)
            {
                return;
            }
            AudioManager.instance.PlayOneShotSound("BallPurchase");
            if (type == Currency.HARDCURRENCY)
            {
                DashboardProfile.Instance.SubtractDiamonds(amount, 3f);
            }
            else
            {
                DashboardProfile.Instance.SubtractCoins(amount, 3f);
            }
            stash.itemPurchased.Add(itemID);
            DashboardManager.Instance.dashboardInfo.save(false);
            DashboardManager.Instance.SendRequest("PURCHASE", APIConst.PURCHASE_ITEMS_URL, JsonUtility.ToJson(new GetPurchaseData(amount.ToString(), type.ToString(), itemID)), (string result) =>
            {
                Debug.Log("Data : " + result);
            });
            EventManager.PurchasedItemActionComplete(itemID);
            Destroy(gameObject);
        }

        public void OnCloseButton()
        {
            AudioManager.instance.PlayOneShotSound("CloseClip");
            DashboardProfile.Instance.ShowDashBoard();
            Destroy(gameObject);
        }
    }
}
