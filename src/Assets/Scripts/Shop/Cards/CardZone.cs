/*
 * Fills one shop card from a ShopInfo.Card. setData first clears the card through resetZoneState,
 * then sets tags, discount, title, price button and claim count, and finally attaches the caller's
 * click action. Because the reset removes all click listeners, calling setData again replaces the
 * action instead of adding a second one.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Shop;


public class CardZone :BZone
{
    public int cardId;
    public string product_ID;
    public Image offerTagImg;
    public Image priceTagImg;
    public Image baseImg;
    public Image offerTag2;
    public Text title;
    public Text offerPrice;
    public Text RealMoneyPrice;
    public Text InGameMoneyPrice;
    public Text discountAmount;
    public Text realRewardNumber;
    public Button click;
    public GameObject RealGameButton;
    public GameObject InGameMoneyButton;
    public Image currencyIcon;

    public Text countToClaim;

    private int currenttitile;

    public override void resetZoneState()
    {
        this.cardId = 0;
        this.product_ID = string.Empty;
        offerTagImg.SetActive(false);
        priceTagImg.SetActive(false);
        title.text = string.Empty;
        offerPrice.text = string.Empty;
        RealMoneyPrice.text = string.Empty;
        click.onClick.RemoveAllListeners();
    }

    public void editBagStatus()
    {
    }

    public void setData(ShopInfo.Card info, UnityEngine.Events.UnityAction action)
    {
        this.resetZoneState();
        if (!string.IsNullOrEmpty(info.offerText))
        {
            priceTagImg.SetActive(true);
            offerPrice.text = info.offerText;
        }

        this.cardId = info.cardId;
        this.product_ID = info.productID;
        // offerPrice shows as a percentage, so 20 gives "+20%"; a value of 0 also hides the real
        // reward number below.
        discountAmount.text = "+" + info.offerPrice + "%";
        realRewardNumber.text = info.realRewardNumber;


        // Assigns the sprite and tests it with Unity's object-to-bool check. The tag shows only
        // for a non-null sprite and otherwise stays hidden from resetZoneState.
        if (offerTagImg.sprite = info.tagImg)
        {
            
            offerTagImg.SetActive(true);
        }
        
        // resetZoneState doesn't touch offerTag2, so it is hidden here when there is no sprite.
        if (offerTag2.sprite = info.offerImg)
        {
            offerTag2.SetActive(true);
        }
        else
        {
            offerTag2.SetActive(false);
        }

        baseImg.sprite = info.baseImg;

        // info.title must be an integer string or int.Parse throws. The "#,###0" format groups
        // thousands, so 12500 gives "12,500" under a culture that uses commas.
        int Value = int.Parse(info.title);
        title.text = string.Format("{0:#,###0}",Value);

        setCost(info);

        countToClaim.text = getCountToClaim(info);
        // The text left on screen is internationalTitle.
        title.text = info.internationalTitle;

        if (info.offerPrice == 0)
        {
            realRewardNumber.gameObject.SetActive(false);
            title.color = Color.yellow;

            // The title moves to one of two fixed anchored positions, depending on whether the
            // not-enough popup reference is set.
            if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.notEnoughCDPopUp != null)
            {
                title.GetComponent<RectTransform>().anchoredPosition = new Vector2(3.7f, 59.5f);
            }
            else
            {
                title.GetComponent<RectTransform>().anchoredPosition = new Vector2(18.3f, 43f);
            }
        }

        click.onClick.AddListener(action);
    }

    /// <summary>
    /// Shows the counter's parent only for a positive count, but returns the count as text either
    /// way; 0 gives "0" behind a hidden parent.
    /// </summary>
    private string getCountToClaim(ShopInfo.Card info)
    {
        if (info.countToClaim > 0)
        {
            countToClaim.transform.parent.SetActive(true);
        }
        else
        {
            countToClaim.transform.parent.SetActive(false);
        }


        return info.countToClaim.ToString();
    }

    /// <summary>
    /// HARD and SOFT share the in-game button and plain cost, and REAL_MONEY uses the localized
    /// price. Other currency types change neither button.
    /// </summary>
    private void setCost(ShopInfo.Card info)
    {
        switch (info.currencyType)
        {
            case CurrencyType.REAL_MONEY:
                RealGameButton.SetActive(true);
                InGameMoneyButton.SetActive(false);
                RealMoneyPrice.text = info.localizeCost;

                break;
            case CurrencyType.HARD:
                RealGameButton.SetActive(false);
                InGameMoneyButton.SetActive(true);
                InGameMoneyPrice.text = info.cost;
                break;
            case CurrencyType.SOFT:
                RealGameButton.SetActive(false);
                InGameMoneyButton.SetActive(true);
                InGameMoneyPrice.text = info.cost;
                break;
        }

        // A positive claim count overrides the price: the real-money button shows "CLAIM" whatever
        // the currency type.
        if (info.countToClaim > 0)
        {
            RealGameButton.SetActive(true);
            InGameMoneyButton.SetActive(false);
            RealMoneyPrice.text = "CLAIM";

        }
    }
}
