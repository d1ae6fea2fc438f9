using System.Collections;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using UnityEngine;
using UnityEngine.UI;

// Play requests between friends, over the friend monitor socket. A friend's challenge shows a request toast (accept or
// reject, until it expires); when the friend accepts my challenge, a confirmation toast (play or cancel).
public class FBToastCanvas : SingletonFB<FBToastCanvas>
{
    public struct PlayRequest
    {
        public string userId;       // the friend
        public int arenaId;
        public string challengeId;
        public string CID;
        public string DN;
        public string matchId;
    }

    public bool isPWFMainPanelActivated;    // the friends screen was hidden for a request; shown again when its pop-up closes

    PlayRequest currentRequest, currentConfirmation;
    GameObject requestToast, confirmationToast;

    public void ShowRequestToast(string userId, string arena, string challengeId, string cid, string dn)
    {
        RejectCurrentRequest();                                         // an older request expires
        currentRequest = NewRequest(userId, arena, challengeId, cid, dn, null);
        if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
        {
            RejectCurrentRequest();                                     // busy in a match
            return;
        }
        requestToast = ShowToast(StringConstant.PWFPlayRequestPrefab, FBManager.instance.GetFriendName_UsingApp(userId) + " wants to play!");
        StartCoroutine("ExpireRequest", ClassReferencesData.instance.facebookData.common.showRequestTime);
    }

    // The request toast's accept button.
    public void AcceptCurrentRequest()
    {
        if (currentRequest.userId == null)
        {
            return;
        }
        StopCoroutine("ExpireRequest");
        FBManager.instance.playWithFriendHubServer = true;
        SendChallengeAction(SocketConst.ACTION_Friend_Challenge_Accepted, currentRequest.userId, FBData.userid, currentRequest);
        HideFriendsScreen();
        currentRequest = new PlayRequest();
        Destroy(requestToast);
    }

    public void RejectCurrentRequest()
    {
        StopCoroutine("ExpireRequest");
        if (currentRequest.userId != null)
        {
            SendChallengeAction(SocketConst.ACTION_Friend_Challenge_Rejected, currentRequest.userId, FBData.userid, currentRequest);
            currentRequest = new PlayRequest();
        }
        if (requestToast)
        {
            Destroy(requestToast);
        }
    }

    public void ShowConfirmationToast(string userId, string arena, string challengeId, string cid, string dn, string matchId)
    {
        RejectCurrentConfirmation();
        currentConfirmation = NewRequest(userId, arena, challengeId, cid, dn, matchId);
        confirmationToast = ShowToast(StringConstant.PWFPlayConfirmationPrefab, FBManager.instance.GetFriendName_UsingApp(userId) + " accepted your challenge!");
        StartCoroutine("ExpireConfirmation", ClassReferencesData.instance.facebookData.common.confirmationTime);
    }

    // The confirmation toast's play button: go to the friend's hub.
    public void AcceptCurrentConfirmation()
    {
        if (currentConfirmation.userId == null)
        {
            return;
        }
        StopCoroutine("ExpireConfirmation");
        PlayRequest confirmed = currentConfirmation;
        currentConfirmation = new PlayRequest();
        Destroy(confirmationToast);
        FBManager.instance.playWithFriendHubServer = true;
        HideFriendsScreen();
        SocketManager.Instance.GotoFindFriend(confirmed.userId, confirmed.arenaId.ToString(), confirmed.challengeId, confirmed.CID, confirmed.DN, confirmed.matchId);
    }

    public void RejectCurrentConfirmation()
    {
        StopCoroutine("ExpireConfirmation");
        if (currentConfirmation.userId != null)
        {
            SendChallengeAction(SocketConst.ACTION_Friend_Challenge_Rejected, FBData.userid, currentConfirmation.userId, currentConfirmation);
            currentConfirmation = new PlayRequest();
        }
        if (confirmationToast)
        {
            Destroy(confirmationToast);
        }
    }

    // A match starts: pending requests and confirmations are over.
    public void ResetDataAtGameStart()
    {
        RejectCurrentRequest();
        RejectCurrentConfirmation();
        isPWFMainPanelActivated = false;
    }

    IEnumerator ExpireRequest(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        RejectCurrentRequest();
    }

    IEnumerator ExpireConfirmation(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        RejectCurrentConfirmation();
    }

    PlayRequest NewRequest(string userId, string arena, string challengeId, string cid, string dn, string matchId)
    {
        PlayRequest request = new PlayRequest();
        request.userId = userId;
        int.TryParse(arena, out request.arenaId);
        request.challengeId = challengeId;
        request.CID = cid;
        request.DN = dn;
        request.matchId = matchId;
        return request;
    }

    GameObject ShowToast(string prefab, string message)
    {
        GameObject toast = ObjectGenerator.GenerateUI(prefab);
        toast.transform.SetParent(transform, false);
        toast.SetActive(true);
        Text messageText = toast.GetComponentInChildren<Text>();
        if (messageText)
        {
            messageText.text = message;
        }
        Debug.Log(message);
        return toast;
    }

    void HideFriendsScreen()
    {
        if (PWFMainPanel.instance && PWFMainPanel.instance.gameObject.activeSelf)
        {
            isPWFMainPanelActivated = true;
            PWFMainPanel.instance.HidePannel();
        }
    }

    void SendChallengeAction(string action, string p1, string p2, PlayRequest request)
    {
        GetDataForFriendChallenge data = new GetDataForFriendChallenge();
        data.P1 = p1;
        data.P2 = p2;
        data.Arena = request.arenaId.ToString();
        data._id = request.challengeId;
        data.CID = request.CID;
        data.DN = request.DN;
        data.M_ID = request.matchId;
        SocketManager.Instance.sendMessage(SocketConst.Monitor_DNS, action, JsonUtility.ToJson(data));
    }
}
