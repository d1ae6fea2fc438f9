[System.Serializable]
public class Achievements
{
    public bool ShowAchievement;
}
