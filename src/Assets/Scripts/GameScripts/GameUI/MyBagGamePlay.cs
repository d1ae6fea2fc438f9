/*
 * Builds the in-game ball bag list from the player's stash and handles leaving it, either back to
 * play or into the dashboard shop. Start runs the setup once: it disables scrolling and sizes the
 * viewport by game type. It then adds an element for the ball in use, followed by elements for the
 * other owned balls, raises the ball events, and turns scrolling back on half a second later.
 * Every element is made by GenerateMyBag, which parents it under content at a given sibling index.
 * ShopScreen calls Close before opening the shop.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    public class MyBagGamePlay : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake to the most recently awakened instance; nothing in this class clears it
        /// when the panel is destroyed.
        /// </summary>
        public static MyBagGamePlay instance;
        /// <summary>
        /// This field and the controller fields below are overwritten by every GenerateMyBag call,
        /// so after Start they refer only to the last element generated.
        /// </summary>
        private GameObject newGameObject;
        private BallElementController ballElementControllerScript;
        private PurchasedBallElementController purchasedBallElementControllerScript;
        private BallData ballData;
        public GameObject content;
        public GameObject shopButton;
        public GameObject bottomImage;
        public GameObject myScrollView;
        public RectTransform viewPort;

        public GameObject topBar;
        public GameObject bottomBar;
        public GameObject crossButton;

        public GameObject goToShopButton;
        public GameObject title;

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Logs a screen name each time the panel is enabled: SinglePlayer counts as practice, both
        /// multiplayer types count as game play, and any other type logs nothing.
        /// </summary>
        private void OnEnable()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer)
            {
                GoogleAnalyticsV4.instance.LogScreen("MyBagScreen_PracticeScreen");
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer ||
                     ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                GoogleAnalyticsV4.instance.LogScreen("MyBagScreen_GamePlayScreen");
            }
        }

        // Use this for initialization
        private void Start()
        {
            // Scrolling stays off while the list is being filled; EnableScroll turns it back on
            // after 0.5 seconds.
            myScrollView.GetComponent<ScrollRect>().enabled = false;
            ballData = ClassReferencesData.instance.ballData;
            SetShopButton();
            // The in-use ball goes in first at sibling index 0, so the remaining balls, each
            // inserted at index 1, land after it.
            GenerateMyBagUsingBallElement();
            GenerateMyBagBallElement();
            EventManager.BallEnableMode();
            EventManager.OnSelectBallToUse();
            Invoke("EnableScroll", 0.5f);
        }

        /// <summary>
        /// Invoked by name once from Start; CancelInvoke drops any other pending EnableScroll call
        /// on this component.
        /// </summary>
        void EnableScroll()
        {
            myScrollView.GetComponent<ScrollRect>().enabled = true;
            CancelInvoke("EnableScroll");
        }

       

        /// <summary>
        /// Adds the element for each stash entry whose name and type both match the in-use ball, at
        /// sibling index 0. Entries of a type other than Basic or Pro are skipped.
        /// </summary>
        private void GenerateMyBagUsingBallElement()
        {
            //Instantiate detail section element of bought balls from myBalls list
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count; i++)
            {
                //Generate only currently using ball element
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballName &&
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballType)
                {
                    //asign detail section element
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType == BallType.Basic.ToString())
                    {
                        GenerateMyBag(BallType.Basic, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName, i, 0);
                    }
                    else if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType == BallType.Pro.ToString())
                    {
                        GenerateMyBag(BallType.Pro, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName, i, 0);
                    }
                }
            }
        }
        /// <summary>
        /// Adds an element for every stash entry whose name differs from the in-use ball's,
        /// whatever its type. Each one goes to sibling index 1, so they appear in reverse stash
        /// order: with content holding only the in-use element X, entries A, B, C end up as X, C,
        /// B, A.
        /// </summary>
        private void GenerateMyBagBallElement()
        {
            //Instantiate ball selection element of bought balls from myBalls list
            for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count; i++)
            {
                //Generate only balls other than the currently using one
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName != DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingballName)
                {
                    //Asign ball selection element
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType == BallType.Basic.ToString())
                    {
                        GenerateMyBag(BallType.Basic, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName, i, 1);
                    }
                    else if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType == BallType.Pro.ToString())
                    {
                        GenerateMyBag(BallType.Pro, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName, i, 1);
                    }
                }
            }
        }

        /// <summary>
        /// In single player the shop button and bottom image stay visible and the viewport keeps
        /// its size. For any other game type both are hidden and the viewport grows 76 units
        /// taller. Start calls this once per instance, so the growth is applied once for each panel
        /// created.
        /// </summary>
        private void SetShopButton()
        {
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer)
            {
                shopButton.SetActive(true);
                bottomImage.SetActive(true);
                viewPort.sizeDelta = new Vector2(viewPort.sizeDelta.x, viewPort.sizeDelta.y);
            }
            else
            {
                shopButton.SetActive(false);
                bottomImage.SetActive(false);
                viewPort.sizeDelta = new Vector2(viewPort.sizeDelta.x, viewPort.sizeDelta.y + 76);
            }
        }

        /// <summary>
        /// Instantiates one list element from the UI/MyBallElements Gameplay resource path and
        /// places it under content at childNumber: 0 for the in-use ball, 1 for the others.
        /// SetParent with false keeps the prefab's local layout values instead of its world
        /// position. Name and type are filled in before AssignData receives the stash index.
        /// </summary>
        public void GenerateMyBag(BallType ballType, string ballNameInList, int indexInDashboardList, int childNumber)

        { 
            newGameObject = ObjectGenerator.GenerateUI("UI/MyBallElements Gameplay"); //instantiate list element
            newGameObject.transform.SetParent(content.transform, false); //set parent to detail section
            newGameObject.transform.SetSiblingIndex(childNumber);

            purchasedBallElementControllerScript = newGameObject.GetComponent<PurchasedBallElementController>(); //assign refrences of each ball in the detail section
            purchasedBallElementControllerScript.ballNameInList = ballNameInList;
            purchasedBallElementControllerScript.ballType = ballType;
            purchasedBallElementControllerScript.AssignData(indexInDashboardList); //assign this ball data to UI detail section element
        }

        /// <summary>
        /// Restores the jackpot particles only when the dashboard reports the game play screen and
        /// a JackpotMarginUpdate exists. It then logs the screen being returned to and destroys the
        /// panel. Destroy takes effect at the end of the frame, so callers such as ShopScreen keep
        /// running afterwards.
        /// </summary>
        public void Close()
        {
            AudioManager.instance.PlayOneShotSound("CloseClip");
            //if dshboard is active, bring back the particle system
            if (DashboardProfile.Instance.uiscreen == DashboardProfile.UIScreen.GamePlayScreen && JackpotMarginUpdate.instance != null)
            {
                JackpotMarginUpdate.instance.isShowParticle = true;
                JackpotMarginUpdate.instance.UpdateMargin();
            }

            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer)
            {
                if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("PracticeMode GamePlay Screen");
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer ||
                     ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen("GamePlay Screen");
            }
            Destroy(gameObject);
        }

        /// <summary>
        /// Closes the bag first, then opens the dashboard on the full shop. It refreshes each
        /// notification source that currently exists and finally calls OnBallClick on the shop
        /// screen.
        /// </summary>
        public void ShopScreen()
        {
            Close();
            DashboardProfile.Instance.ShowDashBoard();
            ClassReferencesUIModel.instance.uIcontrollerScript.ShowBallUpgradeScreen(true, false, false);
            ClassReferencesUIModel.instance.uIcontrollerScript.FullShopScreen();

            //notification when click on shop button
            if (BallNotifications.instance)
            {
                BallNotifications.instance.NotificationForShop();
            }

            if (BuyBalls.instance)
            {
                BuyBalls.instance.NotificationsForBalls();
            }

            if (PacksNotification.instance)
            {
                PacksNotification.instance.NotificationForPacks();
            }

            ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen>().OnBallClick();
        }

        /// <summary>
        /// Finds a ball's position by display name in the ball database, where entry 0 holds Basic
        /// balls and entry 1 holds Pro balls, and returns the first match. A missing name, or any
        /// other type, also returns 0, which cannot be told apart from a match at the first
        /// position.
        /// </summary>
        private int GetBallIndexInList(BallType thisBallType, string thisBallName)
        {
            //for basic balls get its index
            if (thisBallType == BallType.Basic)
            {
                for (int i = 0; i < ballData.ballDatabase[0].ballInfoList.Count; i++)
                {
                    if (thisBallName == ballData.ballDatabase[0].ballInfoList[i].ballNameText)
                    {
                        return i;
                    }
                }

            }
            //for pro balls get its index
            else if (thisBallType == BallType.Pro)
            {
                for (int i = 0; i < ballData.ballDatabase[1].ballInfoList.Count; i++)
                {
                    if (thisBallName == ballData.ballDatabase[1].ballInfoList[i].ballNameText)
                    {
                        return i;
                    }
                }
            }
            return 0;
        }
    }
}
