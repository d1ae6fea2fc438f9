/*
 * Builds registration requests for email sign-up and for Facebook login or registration.
 * FacebookRegistration takes its profile fields from the shared dashboard data and records the
 * Facebook login type in PlayerPrefs.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Api
{
    public class Registration : Auth
    {
        public string nickname = null;
        public Registration(string email, string nickname)
        {
            emailID = email;
            nickName = nickname;
            Action = RequestType.REGISTER.ToString();
            Debug.Log("Registration auth data created... Email: " + emailID + " action: " + Action);
            // The inherited nickName comes from the argument, but this lowercase nickname field is
            // read from PlayerPrefs, so the two can differ.
            this.nickname = PlayerPrefs.GetString("NickName");
            platform = "Android";
        }
    }

    public class FacebookRegistration : Auth
    {
        public string firstName = null;
        public string lastName = null;
        public string fullname = null;
        public string pic_URL = null;
        public string id = null;
        public string Registrar = null;
        /// <summary>
        /// The private constructor runs first and fills in the profile and time zone; this one then
        /// sets the action and registrar.
        /// </summary>
        public FacebookRegistration(RequestType requestType) : this()
        {
            Action = requestType.ToString();

            Registrar = "Facebook";
            System.TimeZone zone = System.TimeZone.CurrentTimeZone;
            string TimeZone = zone.StandardName;
            userTimeZone = TimeZone;
        }

        FacebookRegistration()
        {
            FBprofileData fbData = DashboardManager.Instance.dashboardInfo.UserProfileData.fbProfileData;
            this.emailID = PlayerPrefs.GetString("FBUserId");
            firstName = fbData.firstname;
            lastName = fbData.lastname;
            fullname = fbData.fullname;
            pic_URL = fbData.Pro_Pic_URL;
            // Side effect: building this request marks the stored login type as Facebook, and
            // other requests read that value to choose their identity.
            PlayerPrefs.SetString("Login_Type", LoginType.FB.ToString());
            loginType = PlayerPrefs.GetString("Login_Type");

            System.TimeZone zone = System.TimeZone.CurrentTimeZone;
            string TimeZone = zone.StandardName;
            userTimeZone = TimeZone;
        }
    }
}
