using System.Collections;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using UnityEngine;

// Keeps the friends' side alive: the friend monitor socket, the online list and the profile pictures on screen.
public class FBTracker : MonoBehaviour
{
    public static FBTracker instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        CheckAndConnectWithFriend();
        StartCoroutine(WaitAndRefreshOnlineFriends());
    }

    // At the start (signed in before) and back on the home screen after a match: no friend match pending, and the
    // monitor socket connected when signed in.
    public void CheckAndConnectWithFriend()
    {
        FBManager.instance.playWithFriendHubServer = false;
        if (FacebookManager.Instance.IsFBLoggedIn())
        {
            SocketManager.Instance.ConnectOnlineTrackingSocket();
        }
    }

    // Joined the friend's hub: if no match starts in time, the friend can't play right now.
    public void CheckResponseForMatch()
    {
        StopCoroutine("WaitForFriendMatch");
        StartCoroutine("WaitForFriendMatch");
    }

    IEnumerator WaitForFriendMatch()
    {
        yield return new WaitForSeconds(ClassReferencesData.instance.facebookData.common.cantPlayRightNowTime);
        if (FBManager.instance.playWithFriendHubServer && !ClassReferencesGamePlayModel.instance.gameControllerScript.isRivalFound)
        {
            Debug.Log("Friend can't play right now");
            FBManager.instance.playWithFriendHubServer = false;
        }
    }

    // While the play-with-friends screen is open (PWFMainPanel starts and stops it by name).
    IEnumerator WaitAndRefreshProfilePic()
    {
        while (true)
        {
            EventManager.RefreshProfilePics();
            yield return new WaitForSeconds(ClassReferencesData.instance.facebookData.common.refreshProfilePicInterval);
        }
    }

    IEnumerator WaitAndRefreshOnlineFriends()
    {
        while (true)
        {
            yield return new WaitForSeconds(ClassReferencesData.instance.facebookData.common.refreshOnlineFriendsInterval);
            if (FacebookManager.Instance.IsFBLoggedIn() && SocketManager.Instance.currentSocketType2 == SocketConst.Monitor_DNS)
            {
                SocketManager.Instance.CheckOnlineAvailableFreinds();
            }
        }
    }
}
