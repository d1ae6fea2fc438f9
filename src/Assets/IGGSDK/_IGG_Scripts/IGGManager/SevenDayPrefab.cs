/*
 * Draws one tile of the seven-day reward row. showValues stores the tile index and prize, shows
 * the amount, and picks the icon from the manager's zone. mshowValues replays the stored values
 * after a flip animation, and hideValues blanks a tile marked done.
 */
using UnityEngine;
using UnityEngine.UI;

public class SevenDayPrefab : MonoBehaviour
{
	int myIndex;
	SevenDayPrizeInfo minfo;

	int mdayIndexForPrize;
	public Text Amount;
	public Text Amount1;
	public Image Icon;

	public Image Icon1;
	public Text Day_Text;
	public Sprite WeekendDone;

	public void showValues (int index, SevenDayPrizeInfo info, int dayIndexForPrize)
	{
		myIndex = index;
		minfo = info;
		mdayIndexForPrize = dayIndexForPrize;
		Amount.SetActive(true);
		Icon.SetActive(true);
		Day_Text.SetActive (true);
	
		// Tiles 0 to 5 show one amount, and only CREDS or DIAMONDS change the icon. Tile 6 shows
		// two amounts: the cred icon only for BOTH, and a diamond icon always.
		if (myIndex != 6) {
			Amount.text = info.amount.ToString ();
			SevenDayRetentionZone myZone = SevenDayRetentionManager._Instance.myZone;

			switch (info.itemType) {
			case Com.Quavovel.Bowling.Shop.ShopItemType.CREDS:
				Icon.sprite = myZone.CredIcon;
				break;
			case Com.Quavovel.Bowling.Shop.ShopItemType.DIAMONDS:
				Icon.sprite = myZone.DiamondIcon;
				break;
			}
		}
		if (myIndex == 6) {
			Amount.text = info.amount.ToString ();
			Amount1.text = info.amount1.ToString ();
			SevenDayRetentionZone myZone = SevenDayRetentionManager._Instance.myZone;
			if (info.itemType == Com.Quavovel.Bowling.Shop.ShopItemType.BOTH) {
				Icon.sprite = myZone.CredIcon;		
			}
			Icon1.sprite = myZone.DiamondIcon;
		}
	}
	public void mshowValues(){
		showValues (myIndex, minfo, mdayIndexForPrize);
	}

	public void hideValues ()
	{
		Amount.SetActive (false);
		Icon.SetActive (false);
		Day_Text.color = Color.white;
	}
}
