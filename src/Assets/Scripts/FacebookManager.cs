using System;
using System.Collections.Generic;
using Com.Quavovel.Bowling.GameUI;
using Facebook.Unity;
using UnityEngine;

namespace Com.Quavovel.Bowling.Api
{
    // Facebook sign-in: logs in, reads the player's profile into FBprofileData and FBData, then lets the caller
    // register the profile with the server (DashboardManager.sendFacebookRegistrationRequest).
    public class FacebookManager : MonoBehaviour
    {
        private static FacebookManager _Instance;
        public static FacebookManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new GameObject(typeof(FacebookManager).Name).AddComponent<FacebookManager>();
                    DontDestroyOnLoad(_Instance);
                }
                return _Instance;
            }
        }

        readonly List<string> readPermissions = new List<string> { "public_profile", "email", "user_friends" };

        void Awake()
        {
            if (!FB.IsInitialized)
            {
                FB.Init();
            }
            FB.ActivateApp();
            if (FB.IsLoggedIn && DashboardManager.Instance.dashboardInfo.UserProfileData.fbProfileData != null)
            {
                FBData.Apply(DashboardManager.Instance.dashboardInfo.UserProfileData.fbProfileData);   // signed in at an earlier start
            }
        }

        public bool IsFBLoggedIn()
        {
            return FB.IsLoggedIn;
        }

        public void sendFacebookLoginRequest(Action onLoginCompleted)
        {
            FB.LogInWithReadPermissions(readPermissions, loginResult =>
            {
                if (loginResult.Cancelled || !string.IsNullOrEmpty(loginResult.Error) || !FB.IsLoggedIn)
                {
                    Debug.Log("Facebook login not done: " + (loginResult.Cancelled ? "cancelled" : loginResult.Error));
                    LoadingScreen.instance.HideLoading();
                    return;
                }
                FBprofileData profile = DashboardManager.Instance.dashboardInfo.UserProfileData.fbProfileData;
                if (profile == null)
                {
                    profile = DashboardManager.Instance.dashboardInfo.UserProfileData.fbProfileData = new FBprofileData();
                }
                profile.saveFBprofileData(loginResult.RawResult);       // access token and permissions
                PlayerPrefs.SetString("FBUserId", AccessToken.CurrentAccessToken.UserId);

                FB.API("me?fields=id,name,first_name,last_name,email,picture.type(large)", HttpMethod.GET, profileResult =>
                {
                    if (!string.IsNullOrEmpty(profileResult.Error))
                    {
                        Debug.Log("Facebook profile not read: " + profileResult.Error);
                        LoadingScreen.instance.HideLoading();
                        return;
                    }
                    profile.saveFBprofileData(profileResult.RawResult);  // id, names, email
                    profile.Pro_Pic_URL = GraphUtil.GetPictureURL(profileResult.ResultDictionary) ?? string.Empty;
                    FBData.Apply(profile);
                    PlayerPrefs.SetString("NickName", profile.fullname);   // the player's name, where the game reads it
                    GraphUtil.LoadImgFromURL(profile.Pro_Pic_URL, picture => FBData.userTexture = profile.profile_pic = picture);

                    if (FBManager.instance)
                    {
                        FBManager.instance.LoadFriends();
                    }
                    if (FBTracker.instance)
                    {
                        FBTracker.instance.CheckAndConnectWithFriend();
                    }
                    onLoginCompleted();
                });
            });
        }
    }
}
