using Com.Quavovel.Bowling.GameUI;
using UnityEngine;

// Shows the online friends that the friend monitor socket reports (FBManager.friendID_Online).
public class FBHandler : MonoBehaviour
{
    public static FBHandler instance;

    void Awake()
    {
        instance = this;
    }

    public void OnOnlineFriendListUpdated()
    {
        if (ClassReferencesUIModel.instance.homeScreenScript)
        {
            ClassReferencesUIModel.instance.homeScreenScript.RefreshOnlineSignal(FBManager.instance.friendID_Online.Count);
        }
        if (PWFFriendPanel.instance)
        {
            for (int i = 0; i < FBManager.instance.friendID_Online.Count; i++)
            {
                PWFFriendPanel.instance.PutInOnlineList(FBManager.instance.friendID_Online[i]);
            }
            PWFFriendPanel.instance.RefreshOnlineFriends();
            PWFFriendPanel.instance.RefreshCanvas();
        }
    }

    public void OnlineFriendAvailable()
    {
        if (PWFFriendPanel.instance)
        {
            PWFFriendPanel.instance.noFriendOnlineTetGameObject.SetActive(false);
        }
    }

    public void OnlineFriendNotAvailable()
    {
        if (PWFFriendPanel.instance)
        {
            PWFFriendPanel.instance.noFriendOnlineTetGameObject.SetActive(true);
        }
    }
}
