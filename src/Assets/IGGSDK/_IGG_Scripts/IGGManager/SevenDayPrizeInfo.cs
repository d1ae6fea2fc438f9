/*
 * One day's reward; for BOTH, amount is coins and amount1 diamonds.
 */
using System;

[Serializable]
public class SevenDayPrizeInfo
{
	public Com.Quavovel.Bowling.Shop.ShopItemType itemType;
	public int amount;
	public int amount1;
}
