namespace Com.Quavovel.Bowling.GameUI
{
    // Run of strikes that PinResultEffects shows, in the order a run grows.
    public enum StrikeShotType
    {
        NoType,
        Strike,
        Double,
        Turkey,
        Hambone,
        Yahtzee,
        Six_Pack,
        SevenInRow,
        EightInRow,
        NineInRow,
        TenInRow,
        PerfactGame
    }
}
