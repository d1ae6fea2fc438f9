namespace Com.Quavovel.Bowling.GameUI
{
    // What an item is paid with: coins (creds) or diamonds.
    public enum Currency
    {
        SOFTCURRENCY,
        HARDCURRENCY,
        NONE
    }
}
