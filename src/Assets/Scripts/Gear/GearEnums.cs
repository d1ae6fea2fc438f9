namespace Com.Quavovel.Bowling.Gear
{
    // The tabs of the gear screen.
    public enum GearItemType
    {
        GENDER,
        MTOP,
        MBOTTOM,
        MSHOES,
        MSET,
        FETOP,
        FEBOTTOM,
        FESHOES,
        FESET
    }
}

namespace Com.Quavovel.Bowling.Data
{
    // Mesh kind of a gear item (GearData ... ClothCurrentType).
    public enum ClothType
    {
        Male_T_Shirt,
        Male_Tshirt1,
        SleevesShirt,
        Male_Shoes1,
        MaleSimple_Jeans,
        FemaleSimple_Tshirt,
        FemaleShort_Jeans,
        FemaleSimple_Jeans,
        Female_Shoes1
    }

    // How a bot picks the shirt to go with its pants (GearData.botClothStructure).
    public enum ShirtType
    {
        Selected_Random,
        All_Random
    }
}
