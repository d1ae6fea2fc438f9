namespace Com.Quavovel.Bowling.GameUI
{
    // Index of each ball type's list in BallData.ballDatabase.
    public static class BallTypeindex
    {
        public const int Basic = 0;
        public const int Pro = 1;
    }
}
