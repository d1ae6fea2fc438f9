/*
 * A lazily created, shared GameManager that wraps GameModel's properties in named setters and
 * getters. CreateFactory builds the object on the first call and returns that same object
 * afterwards, so all its callers share one state. Each Set method assigns a single value and
 * nothing else; none of them checks the current value first.
 */
using UnityEngine;

public sealed class GameManager : GameModel
{

    /// <summary>
    /// Private static store for the shared instance. It stays null until CreateFactory first runs,
    /// and nothing here resets it.
    /// </summary>
    private static GameManager gameManagerScript { get; set; }
    /// <summary>
    /// Returns the stored instance, creating it with new only while the field is null.
    /// </summary>
    public static GameManager CreateFactory()
    {
        if (gameManagerScript == null)
        {
            gameManagerScript = new GameManager();
        }
        return gameManagerScript;
    }

    //Sets--------------------------------------------

    //game state
    public void SetGameReady()
    {
        gameState = GameModel.GameState.GameReady;
    }

    public void SetGameRunning()
    {
        gameState = GameModel.GameState.GameRunning;
    }

    public void SetGamePause()
    {
        gameState = GameModel.GameState.GamePause;
    }

    public void SetGameOver()
    {
        gameState = GameModel.GameState.GameOver;
    }

    public void SetGameClear()
    {
        gameState = GameModel.GameState.GameClear;
    }

    public void SetGameReplay()
    {
        gameState = GameModel.GameState.GameReplay;
    }


    //shot state

    public void SetShotNoType()
    {
        shotType = GameModel.ShotType.NoType;
    }

    public void SetShotMiss()
    {
        shotType = GameModel.ShotType.Miss;
    }

    public void SetShotGutterBall()
    {
        shotType = GameModel.ShotType.GutterBall;
    }

    public void SetShotStrike()
    {
        shotType = GameModel.ShotType.Strike;
    }

    public void SetShotSpare()
    {
        shotType = GameModel.ShotType.Spare;
    }

    public void SetShotNoStrike()
    {
        shotType = GameModel.ShotType.NoStrike;
    }

    public GameModel.ShotType GetShotType()
    {
        return shotType;
    }


    public GameModel.GameState GetGameState()
    {
        return gameState;
    }

    //pin mass

    public void SetGamePinMass(float thisMass)
    {
        pinMass = thisMass;
    }

    public float GetGamePinMass()
    {
        return pinMass;
    }

    public GameModel.UserType GetUserType()
    {
        return userType;
    }

    public void SetUserTypeHuman()
    {
        userType = UserType.Human;
    }

    public void SetUserTypeBot()
    {
        userType = UserType.Bot;
    }

    public void SetGameTypeSiglePlayer()
    {
        gameType = GameModel.GameType.SinglePlayer;
    }

    public void SetGameTypeNoPlayer()
    {
        gameType = GameModel.GameType.NoPlayer;
    }

    public void SetGameTypeMultiPlayer()
    {
        gameType = GameModel.GameType.MultiPlayer;
    }

    public void SetGameTypeMultiPlayerWithBot()
    {
        gameType = GameModel.GameType.MultiPlayer_Bot;
    }

    public GameModel.GameType GetGameType()
    {
        return gameType;
    }

    public GameModel.CurrentUser GetCurrentUser()
    {
        return currentUser;
    }

    public void SetCurrentUser_1()
    {
        currentUser = CurrentUser.User_1;
    }

    public void SetCurrentUser_2()
    {
        currentUser = CurrentUser.User_2;
    }

    /// <summary>
    /// Transmission type is a plain two-way switch; a new instance starts as Mannual, the enum's
    /// first member.
    /// </summary>
    public void SetAutomaticTransmission()
    {
        transmissionType = TransmissionType.Automatic;
    }

    public void SetMannualTransmission()
    {
        transmissionType = TransmissionType.Mannual;
    }

    //get current transmission type
    public GameModel.TransmissionType GetCurrentTransmissionType()
    {

        return transmissionType;
    }

    //settings my UserType
    public void SetMyUserType_1() {
        myUserType = GameModel.MyUserType.UserType_1;
    }

    public void SetMyUserType_2() {
        myUserType = GameModel.MyUserType.UserType_2;
    }

    //getting my UserType
    public GameModel.MyUserType GetMyUserType() {
        return myUserType;
    }


    //GameResultType
    //getting GameResultType
    public GameModel.GameResultType GetGameResultType() {
        return gameResultType;
    }

    public void SetGameResultType_Won() {
        gameResultType = GameModel.GameResultType.Won;
    }

    public void SetGameResultType_Lost() {
        gameResultType = GameModel.GameResultType.Lost;
    }

    public void SetGameResultType_Tie() {
        gameResultType = GameModel.GameResultType.Tie;
        
    }

    /// <summary>
    /// No_Type is the first member of GameResultType, so this returns the result to the value a new
    /// instance holds.
    /// </summary>
    public void SetGameResultType_NoType() {
       
        gameResultType = GameModel.GameResultType.No_Type;

    }


}
