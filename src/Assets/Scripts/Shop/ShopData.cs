using UnityEngine;

namespace Com.Quavovel.Bowling.Shop
{
    [CreateAssetMenu(fileName = "ShopData", menuName = "Bowling ScritableObject/ShopData", order = 5)]
    public class ShopData : ScriptableObject
    {
        public ShopCategory[] shopData;
    }

    [System.Serializable]
    public class ShopCategory
    {
        public ShopItemType Type;
        public ShopCategoryData[] ShopCatData;
    }

    [System.Serializable]
    public class ShopCategoryData
    {
        public string Product_ID;
        public int Value;
        public string InternationalValue;
        public float Cost;
        public string LocalizedCost;
        public CurrencyType CostCurrency;
    }
}
