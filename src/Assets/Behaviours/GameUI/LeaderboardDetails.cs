/*
 * Fills one leaderboard row from a LeaderBoardInfo record and opens a profile popup when the row
 * is clicked. SetValues writes name, title, rank, level and formatted currency into the row's
 * texts. It then reuses the record's cached picture or starts DownloadProPic, and marks the row as
 * the local user's when its rank equals the rank text in the user's own row for the current or
 * last week. ShowClickedUserProfile copies the texts and texture already on the row into a single
 * shared popup, so SetValues must have run first. The tournament lookups search the weekly data
 * held by the leaderboard UI and ask the server only when that search finds nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using System;

namespace Com.Quavovel.Bowling.GameUI
{
    public class LeaderboardDetails : MonoBehaviour
    {
        #region Inspector Variable
        public RawImage ProfilePicture;
        /// <summary>
        /// Fallback picture, shown in four cases: before a download finishes, when the record has
        /// no usable URL, when this row is inactive, and in the user's own row when
        /// FBData.userTexture is null.
        /// </summary>
        public Texture defaultTexture;
        public Text playerRank;
        public Text playerLevel;
        public Text playerName;
        public Text playerTitle;
        public Text playerConis;
        #endregion

        #region Private Variable
        int myindex;
        string numberOfCoinString;
        #endregion

        #region Public Variable
        /// <summary>
        /// Copied from the record in SetValues and used as the key for the opponent profile
        /// request.
        /// </summary>
        public string userIDs;
        /// <summary>
        /// The record last passed to SetValues; ShowClickedUserProfile and the tournament lookups
        /// read its rank and userID from here.
        /// </summary>
        LeaderBoardInfo info;
        /// <summary>
        /// Tournament currency parsed from the record's string; it stays 0 when parsing fails.
        /// </summary>
        long tourementcurrencyValue;
        int rank;
        #endregion

        #region Private Static Variable
        static bool doneLoadingCurrentWeek = false;
        static bool doneLoadingLastWeek = false;
        #endregion

        #region Private Variables
        GameObject playerProfile;
        #endregion

        #region Static Callbacks
        static UnityAction<string> rr;
        static UnityAction<string> rs;
        static UnityAction<string> rt;
        #endregion

        #region Public Functions
        /// <summary>
        /// userank is only what the rank column shows; the local-user test below compares info.rank
        /// instead.
        /// </summary>
        public void SetValues(int rank, LeaderBoardInfo info, int userank)
        {
            ProfilePicture.texture = null;
            this.info = info;
            playerRank.text = userank.ToString();
            playerName.text = info.nickName;
            string t = info.title;
            playerTitle.text = t;
            userIDs = info.userID;
            rank = info.rank;
            // If the currency string is null or not an integer, TryParse leaves the value at 0, so
            // the row shows 0.
            bool isParsed = long.TryParse(info.tournamentCurrency, out tourementcurrencyValue);
            // #,###0 groups thousands and keeps at least one digit, with the separator taken from
            // the current culture: 1234567 becomes 1,234,567 and 0 becomes 0.
            playerConis.text = string.Format("{0:#,###0}", tourementcurrencyValue);
            ProfilePicture.texture = defaultTexture;
            try
            {
                // Level defaults to 1. int.Parse throws on a null or non-numeric xp, the exception
                // is swallowed and 1 stays. An xp of 0 or below also shows 1, so "0" shows 1 while
                // "12" shows 12.
                playerLevel.text = "1";
                if (int.Parse(info.xp) > 0)
                {
                    playerLevel.text = info.xp;
                }
                else
                {
                    playerLevel.text = "1";
                }
            }
            catch (Exception e)
            {

            }
            try
            {
                // A URL of two characters or fewer counts as missing. A URL that differs from
                // pic_URL_Cache has not been downloaded for this record yet, so a download starts;
                // otherwise the texture kept on the record is reused.
                if (info.pic_URL != null && info.pic_URL.Length > 2)
                {
                    if (info.pic_URL != info.pic_URL_Cache)
                    {
                        // The download is started only while this row is active; an inactive row
                        // keeps the default texture set above.
                        if (gameObject.activeSelf)
                        {
                            StartCoroutine(DownloadProPic(info));
                        }
                    }
                    else
                    {
                        ProfilePicture.texture = info.pro_pic;
                    }
                }
                else
                {
                    ProfilePicture.texture = defaultTexture;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }
            // The local user's rank is read back from the text of the user's own row, this week or
            // last week according to LeaderBoradUI.lastWeekTrue. That text must hold an integer,
            // since this int.Parse is not guarded.
            int userRank = 0;
            if (!LeaderBoradUI.lastWeekTrue)
            {
                userRank = int.Parse((ClassReferencesUIModel.instance.leaderBoardUI.userPrefabProfile.playerRank.text));
            }
            else
            {
                userRank = int.Parse((ClassReferencesUIModel.instance.leaderBoardUI.lWuserPrefabProfile.playerRank.text));
            }
            // The plain bar and a visible first child are set on every call, so a row bound again
            // after being the user's row loses the user styling.
            gameObject.GetComponent<Image>().sprite = ClassReferencesUIModel.instance.leaderBoardUI.playerBar;
            gameObject.transform.GetChild(0).SetActive(true);

            // On a match this row is the local user's: it gets the user bar and its first child is
            // hidden. The user's own row for the selected week gets FBData.userTexture, or the
            // default picture when that is null.
            if (info.rank == userRank)
            {
                gameObject.GetComponent<Image>().sprite = ClassReferencesUIModel.instance.leaderBoardUI.userBar;
                if (!LeaderBoradUI.lastWeekTrue)
                {
                    if (FBData.userTexture != null)
                    {
                        ClassReferencesUIModel.instance.leaderBoardUI.userPrefabProfile.ProfilePicture.texture = FBData.userTexture;
                    }
                    else
                    {
                        ClassReferencesUIModel.instance.leaderBoardUI.userPrefabProfile.ProfilePicture.texture = defaultTexture;
                    }
                }
                else
                {
                    if (FBData.userTexture != null)
                    {
                        ClassReferencesUIModel.instance.leaderBoardUI.lWuserPrefabProfile.ProfilePicture.texture = FBData.userTexture;
                    }
                    else
                    {
                        ClassReferencesUIModel.instance.leaderBoardUI.lWuserPrefabProfile.ProfilePicture.texture = defaultTexture;
                    }
                }
                gameObject.transform.GetChild(0).SetActive(false);
            }
            else
            {
                gameObject.GetComponent<Image>().sprite = ClassReferencesUIModel.instance.leaderBoardUI.playerBar;
            }
        }
        #region Show Clicked User Profile

        /// <summary>
        /// All rows share one popup, created on first use and stored on
        /// ObjectReferencesControllerScirpt, so later clicks reactivate it instead of instantiating
        /// a new one.
        /// </summary>
        public void ShowClickedUserProfile()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");

            if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp != null)
            {
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp.SetActive(true);
            }
            else
            {
                playerProfile = ObjectGenerator.GenerateUI("UI/ProfileDetailsPopUp");
                // worldPositionStays false makes the popup take the canvas layout, and moving it
                // last draws it above the canvas's other children.
                playerProfile.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp = playerProfile;
                playerProfile.transform.SetAsLastSibling();
            }

            // Both branches leave the shared popup in playerProfile before it is filled.
            playerProfile = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.playerDetailsPopUp;
            // These values are copied from this row's UI rather than from the record, so they show
            // what SetValues wrote.
            playerProfile.GetComponent<ProfileDetails>().ShowLoadingtext();
            playerProfile.GetComponent<ProfileDetails>().playerPicture.texture = ProfilePicture.texture;
            playerProfile.GetComponent<ProfileDetails>().playerName.text = playerName.text;
            playerProfile.GetComponent<ProfileDetails>().playerTitle.text = playerTitle.text;
            playerProfile.GetComponent<ProfileDetails>().level.text = playerLevel.text;
            playerProfile.GetComponent<ProfileDetails>().totalWinning.text = numberOfCoinString;
            int userRank=0;
            if (!LeaderBoradUI.lastWeekTrue)
            {
                userRank = int.Parse((ClassReferencesUIModel.instance.leaderBoardUI.userPrefabProfile.playerRank.text));
            }
            else
            {
                userRank = int.Parse((ClassReferencesUIModel.instance.leaderBoardUI.lWuserPrefabProfile.playerRank.text));
            }

            // Uses the same rank test as SetValues: the local user's row shows the local profile
            // details, and any other row requests the opponent's data by userIDs.
            if (info.rank == userRank)
            {
                playerProfile.GetComponent<ProfileDetails>().PlayerProfileDetails();
            }
            else
            {
                try
                {
                    // Nothing changes unless the reply is not Error_In_Download and the popup
                    // still exists; Unity's null check is also true for a popup destroyed before
                    // the reply arrives.
                    DashboardManager.Instance.GetOpponentProfileData(userIDs, result =>
                    {
                        if (result != "Error_In_Download")
                        {
                            if (playerProfile != null)
                            {
                                playerProfile.GetComponent<ProfileDetails>().level.text = playerLevel.text;
                                playerProfile.GetComponent<ProfileDetails>().OpponentProfileDetails();
                                playerProfile.GetComponent<ProfileDetails>().playerPicture.texture = ProfilePicture.texture;
                            }
                        }
                    });
                }
                catch (Exception e)
                { }
            }

            // This runs right after the request is made; in the opponent case the callback assigns
            // the picture again when it runs.
            playerProfile.GetComponent<ProfileDetails>().playerPicture.texture = ProfilePicture.texture;
        }
        #endregion

        /// <summary>
        /// For School, World and Season in turn, looks the player up in the cached weekly data and
        /// asks the server only when that lookup returns null.
        /// </summary>
        private void GetTournamentRankDetails()
        {
            tInfo daschboardData = searchPlayer_InTournaDashboard(LeaderBoardType.School);
            if (daschboardData == null)
            {
                DashboardManager.Instance.GetOtherPlayersRankInAllTournament(LeaderBoardType.School, info.userID, info.tournamentCurrency, info.countryCode, result => {

                    if (result != "Error_In_Download")
                    {
                        TournamentUserInfo serverDashboardData = new TournamentUserInfo();
                        try
                        {
                            // FromJsonOverwrite fills the object created above, so on a parse
                            // failure its fields keep their defaults and the error is only logged.
                            JsonUtility.FromJsonOverwrite(result, serverDashboardData);
                        }
                        catch (Exception e)
                        {
                            Debug.Log(e);
                        }

                        // A server reply is accepted only when its status field equals "1"; it is
                        // then parsed again as tInfo.
                        if (serverDashboardData.status.CompareTo("1") == 0)
                        {
                            tInfo tInfo = JsonUtility.FromJson<tInfo>(result);
                        }
                    }
                });
            }

            daschboardData = searchPlayer_InTournaDashboard(LeaderBoardType.World);
            if (daschboardData == null)
            {
                DashboardManager.Instance.GetOtherPlayersRankInAllTournament(LeaderBoardType.World, info.userID, info.tournamentCurrency, info.countryCode, result => {

                    if (result != "Error_In_Download")
                    {
                        TournamentUserInfo serverDashboardData = new TournamentUserInfo();
                        try
                        {
                            JsonUtility.FromJsonOverwrite(result, serverDashboardData);
                        }
                        catch (Exception e)
                        {
                            Debug.Log(e);
                        }
                        if (serverDashboardData.status.CompareTo("1") == 0)
                        {
                            tInfo tInfo = JsonUtility.FromJson<tInfo>(result);
                        }
                    }
                });
            }

            daschboardData = searchPlayer_InTournaDashboard(LeaderBoardType.Season);
            if (daschboardData == null)
            {
                DashboardManager.Instance.GetOtherPlayersRankInAllTournament(LeaderBoardType.Season, info.userID, info.tournamentCurrency, info.countryCode, result => {

                    if (result != "Error_In_Download")
                    {
                        TournamentUserInfo serverDashboardData = new TournamentUserInfo();
                        try
                        {
                            JsonUtility.FromJsonOverwrite(result, serverDashboardData);
                        }
                        catch (Exception e)
                        {
                            Debug.Log(e);
                        }
                        if (serverDashboardData.status.CompareTo("1") == 0)
                        {
                            tInfo tInfo = JsonUtility.FromJson<tInfo>(result);
                            LeaderBoardType tournamentType = LeaderBoardType.Season;
                            // For Season replies, a Type of "Qualifier" stays Season and any other
                            // Type maps to Championship.
                            if (tInfo.Type == "Qualifier")
                            {
                                tournamentType = LeaderBoardType.Season;
                            }
                            else
                            {
                                tournamentType = LeaderBoardType.Championship;
                            }
                        }
                    }
                });
            }

        }

        /// <summary>
        /// Returns the record's rank and the name of the board where this row's userID was found,
        /// or null when it is absent. index starts at negative infinity as a not-found marker, and
        /// any match sets it to an array position of 0 or more. Any LeaderBoardType other than
        /// School, World and Season matches no case and returns null.
        /// </summary>
        private tInfo searchPlayer_InTournaDashboard(LeaderBoardType tType)
        {
            tInfo tourinfo = new tInfo();
            int localInt = 0;
            AllLeaderBoardData.allWeeklyLeaderBoard daschBoardData = ClassReferencesUIModel.instance.leaderBoardUI.allleaderboadData.Weekly;
            float index = Mathf.NegativeInfinity;
            LeaderBoardInfo userInfoData = null;
            switch (tType)
            {
                case LeaderBoardType.School:
                    // School searches the country segment and World the world segment; each loop
                    // stops at the first matching userID.
                    localInt = ClassReferencesUIModel.instance.leaderBoardUI.allleaderboadData.Weekly.country.segmentSpecificData.Length;
                    for (int a = 0; a < localInt; a++)
                    {
                        if (daschBoardData.country.segmentSpecificData[a].userID == info.userID)
                        {
                            index = a;
                            userInfoData = daschBoardData.country.segmentSpecificData[a];
                            tourinfo.Type = LeaderBoardType.School.ToString();
                            break;
                        }
                    }
                    break;
                case LeaderBoardType.World:
                    localInt = ClassReferencesUIModel.instance.leaderBoardUI.allleaderboadData.Weekly.world.segmentSpecificData.Length;
                    for (int a = 0; a < localInt; a++)
                    {
                        if (daschBoardData.world.segmentSpecificData[a].userID == info.userID)
                        {
                            index = a;
                            userInfoData = daschBoardData.world.segmentSpecificData[a];
                            tourinfo.Type = LeaderBoardType.World.ToString();
                            break;
                        }
                    }
                    break;
                case LeaderBoardType.Season:
                    // Season searches the league segment, but only when the championship array is
                    // non-null. If that finds nothing, it searches the championship segment. A
                    // league hit reports Season and a championship hit reports Championship.
                    if (daschBoardData.championship.segmentSpecificData != null)
                    {
                        localInt = ClassReferencesUIModel.instance.leaderBoardUI.allleaderboadData.Weekly.league.segmentSpecificData.Length;
                        for (int a = 0; a < localInt; a++)
                        {
                            if (daschBoardData.league.segmentSpecificData[a].userID == info.userID)
                            {
                                index = a;
                                userInfoData = daschBoardData.league.segmentSpecificData[a];
                                tourinfo.Type = LeaderBoardType.Season.ToString();
                                break;
                            }
                        }
                    }
                    if (index == Mathf.NegativeInfinity)
                    {
                        if (daschBoardData.championship.segmentSpecificData != null)
                        {
                            localInt = ClassReferencesUIModel.instance.leaderBoardUI.allleaderboadData.Weekly.championship.segmentSpecificData.Length;
                            for (int a = 0; a < localInt; a++)
                            {
                                if (daschBoardData.championship.segmentSpecificData[a].userID == info.userID)
                                {
                                    index = a;
                                    userInfoData = daschBoardData.championship.segmentSpecificData[a];
                                    tourinfo.Type = LeaderBoardType.Championship.ToString();
                                    break;
                                }
                            }
                        }
                    }
                    break;
            }

            if (index > Mathf.NegativeInfinity)
            {
                // For example, a match at position 4 whose record rank is 17 returns Rank "17";
                // the position itself only marks the hit.
                tourinfo.Rank = userInfoData.rank.ToString();
                return tourinfo;
            }
            return null;
        }
        #endregion

        #region Coroutine
        /// <summary>
        /// Serializable so JsonUtility can fill it from a server reply. The constructor sets both
        /// fields to the text "null" rather than to a null reference.
        /// </summary>
        [System.Serializable]
        public class tInfo
        {
            public string Rank;
            public string Type;
            public tInfo()
            {
                Rank = "null";
                Type = "null";
            }
        }

        /// <summary>
        ///  If onject conatins profile Picture then loads and asign
        ///  to the  profile picture of client side profile object
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public IEnumerator DownloadProPic(LeaderBoardInfo info)
        {
            // Requests the URL, waits until the transfer ends, and shows the texture if one came
            // back.
            WWW www_Pic = new WWW(info.pic_URL);
            yield return www_Pic;
            Debug.Log(info.pic_URL);
            if (www_Pic.texture != null)
            {
                ProfilePicture.texture = www_Pic.texture;
            }
            // The URL is written to pic_URL_Cache on the shared record even when no texture
            // arrived. A later SetValues with that record then takes the cached branch and shows
            // pro_pic instead of downloading again.
            info.pic_URL_Cache = info.pic_URL;
            if (www_Pic.texture != null)
            {
                info.pro_pic = www_Pic.texture;
            }
            StopCoroutine("DownloadProPic");
        }
        #endregion

       
        /// <summary>
        /// Holds only the status fields of a server reply; status "1" marks a reply that is then
        /// parsed as tInfo.
        /// </summary>
        private class TournamentUserInfo
        {
            public string status;
            public string statusMsg;
        }

    }
}
