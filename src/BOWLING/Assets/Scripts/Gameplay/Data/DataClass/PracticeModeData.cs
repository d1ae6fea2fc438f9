using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "PracticeModeData", menuName = "Bowling ScritableObject/PracticeModeData", order = 7)]
public class PracticeModeData : ScriptableObject
{
    public string heading;
    public string highScores;
    public string startPractice;
    public string frames;
    public string playAgain;
    public string quitPlayingPractice;
    public string quitPlayingPracticeResult;
    public string quitMultiplayer;
    public string newHighScore;
    public string myScore;

    public List<int> noOfFramesList;

    public int timerForFirstMatchInSeconds;
    public int timerForOtherMatchesInSeconds;
    public int offsetTimeForOtherUser;

    public float forceForFirstShot_FTUE;

    public Common common;

    [System.Serializable]
    public class Common
    {
        public float avatarMoveSpeed;
        public float angleMoveSpeed;
        public float minimumPositionOfAvatarInX_RightHand;
        public float maximumPositionOfAvatarInX_RightHand;
        public float minimumPositionOfAvatarInX_LeftHand;
        public float maximumPositionOfAvatarInX_LeftHand;
    }
}
