using UnityEngine;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "GearData", menuName = "Bowling ScritableObject/GearData", order = 14)]
public class GearData : ScriptableObject
{
    public GearItem[] parentCharacter;
    public CharacterGear maleData;
    public CharacterGear femaleData;
    public BotClothStructure botClothStructure;

    [System.Serializable]
    public class GearItem
    {
        public int Itemid;
        public string constantID;
        public int amount;
        public Currency currencyType;
        public ClothType ClothCurrentType;
        public GenderType genderType;
    }

    [System.Serializable]
    public class GearSet
    {
        public GearItem top;
        public GearItem bottom;
        public GearItem shoes;
    }

    [System.Serializable]
    public class CharacterGear
    {
        public List<GearItem> top;
        public List<GearItem> bottom;
        public List<GearItem> shoes;
        public List<GearSet> set;
    }

    [System.Serializable]
    public class BotClothStructure
    {
        public Pant[] numberofPants;
    }

    [System.Serializable]
    public class Pant
    {
        public ShirtType typeOfShirts;
        public Shirt[] numberofShirts;
    }

    [System.Serializable]
    public class Shirt
    {
        public int numberofShirt;
    }
}
