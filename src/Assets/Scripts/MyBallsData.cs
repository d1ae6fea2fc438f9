/*
 * Holds the references for one owned-ball list element: its texts, images, buttons and toggle,
 * plus the ball's type, name, stash index, recharge price and currency, for other scripts to fill
 * and read. Its only behaviour is the clamp in thisIndex.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyBallsData : MonoBehaviour
{
    public Image currencyImage;
    public Sprite diamondImage;
    public Sprite CoinImage;
    public Text ballName;
    public Text cleaningText;
    public Text cleaningPiceText;
    public Text inUseText;
    public Text autoRechargeText;
    public Text chargedText;
    public Text useButtonText;
    public Text powerText;
    public Text controlText;
    public Text accuracyText;
    public BallData.currencyTypeForRecharge priceTypeForRecharge;
    public Image ballImage;
    public Image backGround;
    public Image ballGlow;
    public GameObject useButton;
    public BallType ballType;
    public string ballNameInList;
    public string ballDisplayName;
    /// <summary>
    /// Negative values are stored as 0, so setting -3 gives 0 and setting 5 gives 5. The value
    /// lives in the private indexValue field.
    /// </summary>
    public int thisIndex
    {
        get
        {
            return indexValue;
        }
        set
        {
            if (value < 0)
            {
                indexValue = 0;
            }
            else
            {
                indexValue = value;
            }
        }
    }

    public int indexInDashboardList;
    public bool inUse;
    public int cleaningTimerValue;

    public Image powerFillBar;
    public Image control;
    public Image accuracy;

    public Image powerFillBarBasic;
    public Image controlBasic;
    public Image accuracyBasic;

    public Image chargeImage;
    public Image chargeRemaingFillBar;
    public GameObject ButtonRecharge;
    public Toggle autoRecharge;
    public GameObject autoRechagreTick;
    public int rechargePrice;

    public Image rechargeCurrency;
    private int indexValue;
}
