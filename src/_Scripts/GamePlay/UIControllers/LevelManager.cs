/*
 * Static helpers that turn player or opponent XP into a level and into a progress fraction for the
 * current level. Levels come from a progression table indexed by level number, so level[n] holds
 * the threshold for level n and GetLastLevel is its highest index. The level finders also clamp
 * stored XP at the last threshold, so calling them can change the profile.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;

public static class LevelManager
{
    private static int playerLevel = 1;
    private static int opponentLevel = 1;
    public static float GetXPRatio()
    {
        int playerXP = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP;
        int playerLevel = FindPlayerLevel(playerXP);
        int nextLevelXP = 0;
        int prevLevelXp = 0;
        float ratio = 0.0f;
        // At or beyond the last level there is no next threshold to divide by, so the bar is full;
        // the clamp in FindPlayerLevel always lands here.
        if (playerLevel >= GetLastLevel())
        {
            ratio = 1;
        }
        else
        {
            // This is the span of the current level: if level 2 needs 100 XP and level 3 needs
            // 250, the span at level 2 is 150.
            nextLevelXP = ClassReferencesData.instance.gameResultProgression.progressionData.level[playerLevel + 1].xpRequired - ClassReferencesData.instance.gameResultProgression.progressionData.level[playerLevel].xpRequired;
            // Above level 1 the XP is made relative to the current level's threshold, while at
            // level 1 the raw total is used. With 150 XP at level 2 the ratio is 50 / 150, about
            // 0.33.
            if (playerLevel > 1)
            {
                prevLevelXp = ClassReferencesData.instance.gameResultProgression.progressionData.level[playerLevel].xpRequired;
                playerXP = playerXP - prevLevelXp;
            }
            ratio = (float)playerXP / (float)nextLevelXP;

            // A magnitude over 1 is brought down by one: 1.25 becomes 0.25 and -1.5 becomes 0.5.
            if (Mathf.Abs(ratio) > 1)
            {
                ratio = Mathf.Abs(ratio) - 1;
            }
        }

        return ratio;
    }

    public static float GetXPRatioForOpponnet()
    {
        // Same computation as GetXPRatio, applied to the opponent profile's XP.
        int playerXP = DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.XP;
        int playerLevel = FindOpponentLevel(playerXP);
        int nextLevelXP = 0;
        int prevLevelXp = 0;
        float ratio;
        if (playerLevel >= GetLastLevel())
        {
            ratio = 1;
        }
        else
        {
            nextLevelXP = ClassReferencesData.instance.gameResultProgression.progressionData.level[playerLevel + 1].xpRequired - ClassReferencesData.instance.gameResultProgression.progressionData.level[playerLevel].xpRequired;
            if (playerLevel > 1)
            {
                prevLevelXp = ClassReferencesData.instance.gameResultProgression.progressionData.level[playerLevel].xpRequired;
                playerXP = playerXP - prevLevelXp;
            }
            ratio = (float)playerXP / (float)nextLevelXP;

            if (Mathf.Abs(ratio) > 1)
            {
                ratio = Mathf.Abs(ratio) - 1;
            }
        }

        return ratio;
    }

    public static int GetLastLevel()
    {
        int last_level = ClassReferencesData.instance.gameResultProgression.progressionData.level.Length - 1;
        return last_level;
    }

    public static int GetNextLevel()
    {
        // Not capped: at the last level this returns one past GetLastLevel.
        int playerXP = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP;
        int playerLevel = FindPlayerLevel(playerXP);
        return (playerLevel + 1);
    }

    public static int FindPlayerLevel(int playerXP)
    {

        int level = 1;
        // Walks the table in order, and the first threshold above the XP gives the level just
        // below it. For example, 150 XP against a 250-XP entry for level 3 gives level 2. With an
        // empty table the result stays 1.
        foreach (GameResultProgressionData.Level lvl in ClassReferencesData.instance.gameResultProgression.progressionData.level)
        {
            if (playerXP < lvl.xpRequired)
            {
                level = lvl.playerLevel - 1;
                break;
            }
           
            else if (playerXP >= ClassReferencesData.instance.gameResultProgression.progressionData.level[ClassReferencesData.instance.gameResultProgression.progressionData.level.Length - 1].xpRequired)
            {

                // Reached only when the XP is at or above the last threshold: returns the last
                // index and writes that threshold back into the profile's XP.
                level = ClassReferencesData.instance.gameResultProgression.progressionData.level.Length - 1;
                DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.XP = ClassReferencesData.instance.gameResultProgression.progressionData.level[ClassReferencesData.instance.gameResultProgression.progressionData.level.Length - 1].xpRequired;
                Debug.Log("FindPlayerLevel");
                break;
               
            }
              
        }
        return level;
    }

    public static int FindOpponentLevel(int opponentXP)
    {
        
        int level = 1;
        // Mirrors FindPlayerLevel, but clamps the opponent profile's XP instead.
        foreach (GameResultProgressionData.Level lvl in ClassReferencesData.instance.gameResultProgression.progressionData.level)
        {
            if (opponentXP < lvl.xpRequired)
            {
                level = lvl.playerLevel -1;
                break;
            }
            else if (opponentXP >= ClassReferencesData.instance.gameResultProgression.progressionData.level[ClassReferencesData.instance.gameResultProgression.progressionData.level.Length - 1].xpRequired)
            {
              
                level = ClassReferencesData.instance.gameResultProgression.progressionData.level.Length - 1;
                DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.XP = ClassReferencesData.instance.gameResultProgression.progressionData.level[ClassReferencesData.instance.gameResultProgression.progressionData.level.Length - 1].xpRequired;
                break;
            }
          
        }
        return level;
    }
}
