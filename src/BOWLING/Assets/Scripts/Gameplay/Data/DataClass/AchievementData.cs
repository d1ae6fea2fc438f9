/*
 * Asset that holds the achievement entries, star requirement strings and an asterisk string,
 * created from the Bowling asset menu.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "AchievementData", menuName = "Bowling ScritableObject/AchievementData", order = 12)]
public class AchievementData : ScriptableObject
{
    public Achievements[] achievements;
    public string[] requirementForStar;
    public string achievementAsterik;
}
