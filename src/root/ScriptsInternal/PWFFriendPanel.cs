/*
 * Keeps app-using friends as rows under two parents, online and offline. A friend moves between
 * them by having the row destroyed in one parent and a new row built in the other.
 * GenerateFriendsList fills the offline parent from FBManager, while PutInOnlineList and
 * PutInOfflineList move one user by id. RefreshOnlineFriends sends anyone missing from FBManager's
 * online id set back to offline. RefreshCanvas forces a layout rebuild, and repeats it at end of
 * frame while the friends panel is showing.
 */
using Com.Quavovel.Bowling.Api;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    public class PWFFriendPanel : PWFDataModel
    {
        /// <summary>
        /// Set in Awake, so the most recently awakened panel is the one other code reaches.
        /// </summary>
        public static PWFFriendPanel instance;
        public Transform onlineParent, offlineParent;
        public GameObject noFriendOnlineTetGameObject;

        GameObject FrdgameObject;
        PWFOnlinePlayerPanelElement onlinePlayerElement;
        PWFOfflinePlayerPanelElement offlinePlayerElement;
        ScrollElementOptimizer scrollElementOptimizer;

        public VerticalLayoutGroup verticleLayoutComponent;

        void Awake()
        {
            instance = this;
        }
        public void GenerateFriendsList()
        {
            // Every app-using friend starts in the offline list; online ids are not checked here.
            for (int i = 0; i < FBManager.instance.friendList_UsingApp.Count; i++)
            {
                FrdgameObject = ObjectGenerator.GenerateObject("UI/PWFOfflinePlayerPanelElement");
                offlinePlayerElement = FrdgameObject.GetComponent<PWFOfflinePlayerPanelElement>();
                offlinePlayerElement.SetupElement(FBManager.instance.friendList_UsingApp[i], FBModel.FriendType.UsingApp);
                offlinePlayerElement.transform.SetParent(offlineParent, false);

                scrollElementOptimizer = FrdgameObject.GetComponent<ScrollElementOptimizer>();
                scrollElementOptimizer.childObject.SetActive(false);
            }
        }

        public void PutInOnlineList(string thisUserId)
        {
            // Only a user with a row under offlineParent is moved; if none matches, nothing
            // happens.
            for (int i = 0; i < offlineParent.childCount; i++)
            {
                offlinePlayerElement = offlineParent.GetChild(i).GetComponent<PWFOfflinePlayerPanelElement>();
                if (offlinePlayerElement && offlinePlayerElement.userId == thisUserId)
                {
                    // Destroy takes effect at the end of the frame, so the row still counts as a
                    // child during this call.
                    Destroy(offlinePlayerElement.gameObject);
                    bool IsElementExisted = false;
                    for (int j = 0; j < onlineParent.childCount; j++)
                    {
                        onlinePlayerElement = onlineParent.GetChild(j).GetComponent<PWFOnlinePlayerPanelElement>();
                        // If the user already has an online row, the method returns with the
                        // offline row destroyed and no new row built.
                        if (onlinePlayerElement && onlinePlayerElement.userId == thisUserId)
                        {
                            IsElementExisted = true;
                            return;
                        }
                    }
                    if (!IsElementExisted)
                    {
                        FrdgameObject = ObjectGenerator.GenerateObject("UI/PWFOnlinePlayerPanelElement");
                        onlinePlayerElement = FrdgameObject.GetComponent<PWFOnlinePlayerPanelElement>();
                        // The new row is filled from FBManager's stored record for this id, not
                        // from the destroyed row.
                        FBModel.FriendList thisFriendDetail = FBManager.instance.GetFriendDetail_UsingApp(thisUserId);
                        onlinePlayerElement.SetupElement(thisFriendDetail, FBModel.FriendType.UsingApp);
                        onlinePlayerElement.transform.SetParent(onlineParent, false);

                        scrollElementOptimizer = FrdgameObject.GetComponent<ScrollElementOptimizer>();
                        scrollElementOptimizer.childObject.SetActive(false);
                    }
                    return;
                }
            }
        }
        public void PutInOfflineList(string thisUserId)
        {
            // Mirrors PutInOnlineList with the two parents swapped.
            for (int i = 0; i < onlineParent.childCount; i++)
            {
                onlinePlayerElement = onlineParent.GetChild(i).GetComponent<PWFOnlinePlayerPanelElement>();
                if (onlinePlayerElement && onlinePlayerElement.userId == thisUserId)
                {
                    Destroy(onlinePlayerElement.gameObject);
                    bool IsElementExisted = false;
                    for (int j = 0; j < offlineParent.childCount; j++)
                    {
                        offlinePlayerElement = offlineParent.GetChild(j).GetComponent<PWFOfflinePlayerPanelElement>();
                        if (offlinePlayerElement && offlinePlayerElement.userId == thisUserId)
                        {
                            IsElementExisted = true;
                            return;
                        }
                    }
                    if (!IsElementExisted)
                    {
                        FrdgameObject = ObjectGenerator.GenerateObject("UI/PWFOfflinePlayerPanelElement");
                        offlinePlayerElement = FrdgameObject.GetComponent<PWFOfflinePlayerPanelElement>();
                        FBModel.FriendList thisFriendDetail = FBManager.instance.GetFriendDetail_UsingApp(thisUserId);
                        offlinePlayerElement.SetupElement(thisFriendDetail, FBModel.FriendType.UsingApp);
                        offlinePlayerElement.transform.SetParent(offlineParent, false);

                        scrollElementOptimizer = FrdgameObject.GetComponent<ScrollElementOptimizer>();
                        scrollElementOptimizer.childObject.SetActive(false);
                    }
                    return;
                }
            }
        }

        public void RefreshOnlineFriends()
        {
            // Destroy is deferred and new rows go under offlineParent, so childCount and the
            // indices stay stable while PutInOfflineList runs inside this loop.
            for (int i = 0; i < onlineParent.childCount; i++)
            {
                onlinePlayerElement = onlineParent.GetChild(i).GetComponent<PWFOnlinePlayerPanelElement>();
                if (onlinePlayerElement && !FBManager.instance.friendID_Online.Contains(onlinePlayerElement.userId))
                {
                    PutInOfflineList(onlinePlayerElement.userId);
                }
            }
        }

        public void RefreshCanvas()
        {
            Canvas.ForceUpdateCanvases();
            if (PWFMainPanel.instance.gameObject.activeSelf && PWFMainPanel.instance.friendsPanel.gameObject.activeSelf)
            {
                // The coroutine is started by name so that StopCoroutine with the same name can
                // cancel a pending run, leaving at most one waiting.
                StopCoroutine("WaitAndUpdateCanvas");
                StartCoroutine("WaitAndUpdateCanvas");
            }
        }
        IEnumerator WaitAndUpdateCanvas()
        {
            // The coroutine waits until the frame has rendered and then forces the canvases to
            // rebuild again, so changes made later in this frame are included.
            yield return new WaitForEndOfFrame();
            Canvas.ForceUpdateCanvases();
        }
    }
}
