/*
 * Holds one ball's shop entry: its prices, charge values, currency choice and the UI elements that
 * show it. The public fields are assigned outside this code, and subclasses such as
 * BallElementController read them. Two properties derive values: the database slot from the ball
 * type, and a list index that cannot go below zero.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using UnityEngine;
using UnityEngine.UI;

public class BallDataModel : MonoBehaviour
{
    public MyBall myBall = new MyBall();
    public Image currencyImage;
    public Sprite diamondImage;
    public Sprite CoinImage;
    public BallType ballType;
    public string ballNameInList;
    public string ballDisplayName;
    public int fullCharge;
    public int dischargePerMatch;
    public int ballPriceInSoftCurrence;
    public int ballPriceInHardCurrency;
    public int ballPriceInAnyCurrency;
    public BallData.currencyType priceType;
    public BallData.currencyTypeForRecharge priceTypeForRecharge;
    public Text ballName;
    public Text priceOfBall;
    public Text priceOfLockedBall;
    public Text cleaningText;
    public Text weightText;
    public Text controlText;
    public Text accuracyText;
    public Text priceOfRecharge;
    public Text levelRequired;
    public Text levelText;
    public GameObject lockPanelGO;
    public GameObject buyButtonGO;
    public Image ballImage;
    public Image elementBackground;
    public Image ballGlow;
    public string selectedBallID;
    public Image powerFillBar;
    public Image control;
    public Image accuracy;
    private int indexValue;

    public string buttonName { get; set; }

    public Image myBagElementBG { get; set; }

    public GameObject myBagElement { get; set; }

    public GameObject currentActiveObject { get; set; }

    public GameObject newGameObject { get; set; }

    /// <summary>
    /// Slot in the ball database. Basic maps to 0 and every other type, Pro included, maps to 1.
    /// SetBallUnlock uses it to pick the list that holds the level requirement.
    /// </summary>
    public int databaseIndex
    {
        get
        {
            if (this.ballType == BallType.Basic)
                return 0;
            return 1;
        }
    }

    public int thisIndex
    {
        get
        {
            return this.indexValue;
        }
        // Negative input is stored as 0, so setting -3 reads back 0, while 5 is kept as 5.
        set
        {
            if (value < 0)
                this.indexValue = 0;
            else
                this.indexValue = value;
        }
    }
}
