namespace Com.Quavovel.Bowling.GameUI
{
    // Kind of promotional pack (PromotionsData.PromotionalPopUpData.typeofPack).
    public enum Packtype
    {
        StarterPack,
        CountryPack
    }
}
