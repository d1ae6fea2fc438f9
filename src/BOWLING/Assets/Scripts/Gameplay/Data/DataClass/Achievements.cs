[System.Serializable]
public class Achievements
{
    public bool ShowAchievement;
    public int[] starRequirement;
}
