using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// Pays the prizes the player won in last week's leaderboards: asks the server for them (GET_REWARD), gives the
    /// coins or diamonds of the prize table (LeaderBoardData) for the rank, and has the server drop each paid reward
    /// (REMOVE_REWARD). Waits while the seven day retention pop-up pays its own prize.
    /// </summary>
    public class LeaderBoardRewardManager : SingletonFB<LeaderBoardRewardManager>
    {
        public static bool tourementRewardIsActive;
        public bool SDR_InAction;

        [Serializable]
        public class TournamentRewards
        {
            public List<Reward> rewards = new List<Reward>();
        }

        [Serializable]
        public class Reward
        {
            public string rewardType;
            public int rank;
            public int totalPlayers;
        }

        public void GetTournamentReward()
        {
            if (tourementRewardIsActive)
            {
                return;
            }
            tourementRewardIsActive = true;
            string json = JsonUtility.ToJson(new Com.Quavovel.Bowling.Api.GetTournamentReward());
            DashboardManager.Instance.SendRequest("GET_REWARD", APIConst.LEADERBOARD_URL, json, (string result) =>
            {
                TournamentRewards answer = new TournamentRewards();
                try
                {
                    if (result != null && !result.Contains("Error_In_Download"))
                    {
                        JsonUtility.FromJsonOverwrite(result, answer);
                    }
                }
                catch (Exception ex)
                {
                    Debug.Log(ex.Message);
                }
                if (answer.rewards == null || answer.rewards.Count == 0)
                {
                    tourementRewardIsActive = false;
                    return;
                }
                StartCoroutine(GiveRewards(answer.rewards));
            });
        }

        IEnumerator GiveRewards(List<Reward> rewards)
        {
            yield return new WaitWhile(() => SDR_InAction);
            foreach (Reward reward in rewards)
            {
                LeaderBoardTypeInfo.Prize prize = FindPrize(reward);
                if (prize != null)
                {
                    Debug.Log("Leaderboard reward: " + reward.rewardType + " rank " + reward.rank + ", " + prize.winAmount + " " + prize.winBag);
                    if (prize.winBag == Currency.HARDCURRENCY)
                    {
                        DashboardProfile.Instance.AddDiamond(prize.winAmount, 3f);
                    }
                    else
                    {
                        DashboardProfile.Instance.AddCoins(prize.winAmount, 3f);
                    }
                    DashboardManager.Instance.AnalyticsClaimEvent("LEADERBOARD", prize.winBag.ToString(), prize.winAmount.ToString());
                }
                DashboardManager.Instance.SendRequest("REMOVE_REWARD", APIConst.LEADERBOARD_URL, JsonUtility.ToJson(new DeleteTournamentReward(reward.rewardType)), (string result) => { });
                yield return new WaitForSeconds(1f);
            }
            DashboardManager.Instance.dashboardInfo.save(false);
            tourementRewardIsActive = false;
        }

        // The prize of the board's table whose range holds the rank ("Top n%" ranges hold the rank's percentile).
        LeaderBoardTypeInfo.Prize FindPrize(Reward reward)
        {
            foreach (LeaderBoardTypeInfo info in ClassReferencesData.instance.leaderBoardData.tournamentData.weekly.tournamentTypeInfo)
            {
                if (!string.Equals(info.leaderBoardtype, reward.rewardType, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                foreach (LeaderBoardTypeInfo.Prize prize in info.prize)
                {
                    int at = prize.PositionRangeType == PositionRangeType.LINEAR ? reward.rank
                        : reward.totalPlayers > 0 ? (reward.rank * 100 + reward.totalPlayers - 1) / reward.totalPlayers : int.MaxValue;
                    if (reward.rank > 0 && at >= prize.minRange && at <= prize.maxRange)
                    {
                        return prize;
                    }
                }
            }
            return null;
        }

        void OnDestroy()
        {
            tourementRewardIsActive = false;
        }
    }
}
