/*
 * Names of audio resources, kept as string constants, that PlayOneShotSound uses both as case
 * labels and as the names handed to ObjectGenerator.LoadAudio.
 */
using Com.Quavovel.Bowling.GameUI;

public class AudioConstant
{

    /// <summary>
    /// Each value is a resource name, so it must match its clip's name exactly, including case and
    /// spaces.
    /// </summary>
    public const string NYCityHorn = "city_car_horn_ambk";




    public const string ArenaMovement = "ArenaMovement";
    public const string BallRolling = "BallRolling";
    public const string BonusPin = "BonusPin";

    public const string BallRecharge = "BallRecharge";
    public const string BallPurchase = "BallPurchase";

    /// <summary>
    /// These three are among the names PlayOneShotSound caches after first load; names without a
    /// case there are reloaded every time.
    /// </summary>
    public const string ButtonClick = "ButtonClick";
    public const string TapSound = "TapSound";
    public const string ChatMessage = "ChatMessage";

    public const string ClockTick5 = "ClockTick5";
    public const string CloseClip = "CloseClip";
    public const string Curtain = "Curtain";

    public const string DiamondCollection = "DiamondCollection";

    public const string EffectGutter = "EffectGutter";
    public const string EffectSinglePins = "EffectSinglePins";
    public const string EffectSpare = "EffectSpare";
    public const string EffectStrike = "EffectStrike";
    public const string EffectTimeOutNMiss = "EffectTimeOutNMiss";
    public const string EffectPerfactGame = "EffectPerfactGame";

    public const string FreeCoinsCollection = "FreeCoinsCollection";

    public const string GameWon = "GameWon";
    public const string GameLost = "GameLost";

    public const string GameWonNarration = "GameWonNarration";

    public const string inGame_Music = "inGame_Music";

    public const string LevelUp = "LevelUp";

    public const string MenuTheme = "MenuTheme";

    public const string NotEnoughCoins = "NotEnoughCoins";

    public const string Notifier_29 = "Notifier_29";

    public const string PinHit = "PinHit";
    public const string PracticeModeMusic = "PracticeModeMusic";

    public const string RivalFoundCoinsColletions = "RivalFoundCoinsColletions";

    public const string smooth_button_click = "smooth_button_click";

    /// <summary>
    /// This value contains a space, so the resource name must contain it too.
    /// </summary>
    public const string OpponentFound = "Opponent Found";

    /// <summary>
    /// The value differs from the constant's name, and the clip is found by "Searching".
    /// </summary>
    public const string OpponentSearching = "Searching";

    public const string AcceptButton = "sfx_accept_button";

    public const string shop_inspect = "shop_inspect";

    /// <summary>
    /// Used as a case label alongside the other effect names, so values in that switch must stay
    /// distinct or the code will not compile.
    /// </summary>
    public const string ScrollAudio = "sfx_scroll"; 
}
