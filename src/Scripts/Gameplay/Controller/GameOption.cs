/*
 * A scene-level singleton: Awake stores the latest instance in the static field. OnWinGame and
 * OnLostGame hand end-of-match handling to SocketManager. OnGameSpeed sets Unity's global time
 * scale from a slider.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using BowlingEngine.RuleEngine;
using Com.Quavovel.Bowling.Gameplay.ClassData;

public class GameOption : MonoBehaviour
{
    public static GameOption instance;

    [Range(1, 10)]
    public int fallenPins;

    public float gameSpeed = 1f;

    public float myx, myy, myz;

    public float offsetInX;
    public bool flickGreenZone;

    public string s;
    public int cutIndex, cut;

    public float x, y;

    public int currentFrame_1;//"Current Frame"



    public int currentFrame_2;//"Current Frame"

    public int currentSelectedArenaId;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {

    }

 
    void Update()
    {

    }

    public void OnWinGame()
    {
        SocketManager.Instance.LeaveCircleByOpponentAndGameOver();

        

    }

    public void OnLostGame()
    {

        


        SocketManager.Instance.LeaveCircleByYouAndGameOver();

    }

   

    public void OnGameSpeed(Slider slider)
    {
        // This changes scaled time for the whole game. A slider value of 0 stops scaled time, and
        // 2 makes it run twice as fast.
        Time.timeScale = slider.value;
    }
}
