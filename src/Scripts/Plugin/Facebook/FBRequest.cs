using System.Collections.Generic;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Facebook.Unity;
using UnityEngine;

// Facebook invites: the friends ticked on the invite screen, sent in turns of PWFDataModel.invitedFriendLimit.
public class FBRequest
{
    public static List<string> recipient = new List<string>();

    public static void InviteFriends()
    {
        List<string> turn = recipient.GetRange(0, Mathf.Min(PWFDataModel.invitedFriendLimit, recipient.Count));
        FB.AppRequest("Come and bowl with me in Quavovel Bowling!", turn, null, null, null, "", "Invite your friends!",
            result => OnInviteResult(result, turn));
    }

    static void OnInviteResult(IAppRequestResult result, List<string> turn)
    {
        if (result.Cancelled || !string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Invite not sent: " + (result.Cancelled ? "cancelled" : result.Error));
            PWFInvitePanel.instance.OnInviteCancelled();
            return;
        }
        for (int i = PWFInvitePanel.InvitedRecipientsGameObjectReference.Count - 1; i >= 0; i--)
        {
            PWFInviteElement element = PWFInvitePanel.InvitedRecipientsGameObjectReference[i].GetComponent<PWFInviteElement>();
            if (turn.Contains(element.userId))
            {
                element.tick.SetActive(false);
                element.invitedText.SetActive(true);
                PWFInvitePanel.InvitedRecipientsGameObjectReference.RemoveAt(i);
            }
        }
        for (int i = 0; i < turn.Count; i++)
        {
            recipient.Remove(turn[i]);
            PWFInvitePanel.InvitedRecipientsIDs.Add(turn[i]);
        }
        // each invited friend brings the invite reward
        DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency += turn.Count * ClassReferencesData.instance.facebookData.common.coinGiftOnFBInvite;
        DashboardManager.Instance.dashboardInfo.save(false);
        DashboardProfile.Instance.ApplyDetails();
        PWFInvitePanel.instance.OnInviteSent();

        if (--PWFDataModel.numberOfTurns > 0 && recipient.Count > 0)
        {
            InviteFriends();
        }
    }
}
