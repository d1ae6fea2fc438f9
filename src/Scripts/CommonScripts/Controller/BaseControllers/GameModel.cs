/*
 * Holds the per-match state as enums and auto-properties and has no behaviour of its own.
 * GameManager derives from it and adds the setters and getters. Callers that go through
 * GameManager.CreateFactory all read and write one shared copy of these values.
 */
using UnityEngine;

public class GameModel
{
    /// <summary>
    /// NoType is the first member, so a new model starts with it. The other members are set through
    /// GameManager's shot setters.
    /// </summary>
    public enum ShotType
    {
        NoType,
        Miss,
        GutterBall,
        Strike,
        NoStrike,
        Spare,
    }

    /// <summary>
    /// These members have explicit values 0 to 6, so any code that stores or compares them as
    /// integers depends on those numbers. GamePlayNotifier only shows its notifiers while the state
    /// is GameRunning.
    /// </summary>
    public enum GameState
    {
        GameLoading = 0,
        GameReady = 1,
        GameRunning = 2,
        GamePause = 3,
        GameOver = 4,
        GameClear = 5,
        GameReplay = 6,

    }

    public GameState gameState { get; set; }
    public ShotType shotType { get; set; }

    //user type
    public enum UserType
    {
        Human,
        Bot
    }

    public UserType userType { get; set; }

    //game type
    public enum GameType
    {
        NoPlayer,
        SinglePlayer,
        MultiPlayer,
        MultiPlayer_Bot
    }

    public GameType gameType { get; set; }

    //game  length
    public enum GameLength
    {
        Frame_5,
        Frame_10,
    }

    //pin mass
    public float pinMass { get; set; }


    //current user
    public enum CurrentUser
    {
        User_1,
        User_2
    }

    public CurrentUser currentUser { get; set; }


    //transmission Type
    public enum TransmissionType
    {
        Mannual,
        Automatic
    }

    public TransmissionType transmissionType { get; set; }

    //player UserType

    public enum MyUserType
    {
        UserType_1,
        UserType_2,
    }

    public MyUserType myUserType { get; set; }

    //is Ftue
    public bool isFTUE { get; set; }

    //is Ftue first match completed
    public bool isFTUE_First_Match { get; set; }

    public enum GameMode
    {
        Regular,
        Mini
    }

    public GameMode gameMode;

    //Game Result Type
    public enum GameResultType
    {
        No_Type,
        Won,
        Lost,
        Tie
    }

    public GameResultType gameResultType { get; set; }

    //First turn of match type
    public enum FirstTurn
    {
        UserType_1,
        UserType_2
    }

    public FirstTurn firstTurn { get; set; }

    //Frame Type
    public enum FrameType
    {
        NormalFrame,
        SuperFrame,
    }

    public FrameType frameType;

}
