// Stand-in for the Facebook SDK for Unity (Facebook.Unity: sign-in and Graph calls): not the vendor's code.
// A login answers for one local test profile given by environment variables (BOWLING_FB_USER_ID, BOWLING_FB_NAME,
// optional BOWLING_FB_EMAIL) and is cancelled when none is set. The Graph answers only from that profile and its
// friends who play the game, listed in BOWLING_FB_FRIENDS ("id=Full Name", comma-separated), and those who don't yet,
// whom the player can invite, in BOWLING_FB_INVITABLE (same form). As the SDK keeps its access token on the device, the
// last login's token is saved under Application.persistentDataPath (BOWLING_DATA_DIR) and restored by Init.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }

        internal AccessToken(string tokenString, string userId)
        {
            TokenString = tokenString;
            UserId = userId;
        }

        public string TokenString { get; }
        public string UserId { get; }
    }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface ILoginResult : IResult { }

    public interface IGraphResult : IResult { }

    public interface IAppRequestResult : IResult { }

    public interface IShareResult : IResult { }

    class Result : ILoginResult, IGraphResult, IAppRequestResult, IShareResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; } = new Dictionary<string, object>();
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

        // The device's saved token: its string and its user id, a line each.
        static string TokenFile => Path.Combine(UnityEngine.Application.persistentDataPath, "FacebookAccessToken.txt");

        public static void Init()
        {
            IsInitialized = true;
            if (File.Exists(TokenFile))
            {
                string[] saved = File.ReadAllLines(TokenFile);
                AccessToken.CurrentAccessToken = new AccessToken(saved[0], saved[1]);
            }
        }

        public static void ActivateApp() { }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            var result = new Result();
            string id = Environment.GetEnvironmentVariable("BOWLING_FB_USER_ID");
            if (string.IsNullOrEmpty(id))
            {
                result.Cancelled = true;
                result.RawResult = "{\"cancelled\":true}";
            }
            else
            {
                AccessToken.CurrentAccessToken = new AccessToken("local-test-token-" + id, id);
                File.WriteAllLines(TokenFile, new[] { AccessToken.CurrentAccessToken.TokenString, id });
                result.ResultDictionary["user_id"] = id;
                result.ResultDictionary["access_token"] = AccessToken.CurrentAccessToken.TokenString;
                result.RawResult = JsonConvert.SerializeObject(result.ResultDictionary);
            }
            callback?.Invoke(result);
        }

        // The invite and share dialogs need a person at the screen: the stand-in answers them as cancelled.
        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds,
            int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
        {
            callback?.Invoke(new Result { Cancelled = true, RawResult = "{\"cancelled\":true}" });
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            callback?.Invoke(new Result { Cancelled = true, RawResult = "{\"cancelled\":true}" });
        }

        // "me" (and its fields) answers with the test profile; "me/friends" and "me/invitable_friends" with its friends
        // from the settings; anything else fails.
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            var result = new Result();
            if (!IsLoggedIn)
                result.Error = "not logged in";
            else if (query.Contains("invitable_friends"))
                result.ResultDictionary["data"] = Friends("BOWLING_FB_INVITABLE");
            else if (query.Contains("friends"))
                result.ResultDictionary["data"] = Friends("BOWLING_FB_FRIENDS");
            else if (query.TrimStart('/').StartsWith("me"))
            {
                string name = Environment.GetEnvironmentVariable("BOWLING_FB_NAME") ?? "";
                int space = name.IndexOf(' ');
                result.ResultDictionary["id"] = AccessToken.CurrentAccessToken.UserId;
                result.ResultDictionary["name"] = name;
                result.ResultDictionary["first_name"] = space < 0 ? name : name.Substring(0, space);
                result.ResultDictionary["last_name"] = space < 0 ? "" : name.Substring(space + 1);
                result.ResultDictionary["email"] = Environment.GetEnvironmentVariable("BOWLING_FB_EMAIL") ?? "";
            }
            else
                result.Error = "not available in the stand-in: " + query;
            result.RawResult = result.Error == null ? JsonConvert.SerializeObject(result.ResultDictionary) : null;
            callback?.Invoke(result);
        }

        static List<object> Friends(string setting)
        {
            var list = new List<object>();
            foreach (string entry in (Environment.GetEnvironmentVariable(setting) ?? "").Split(','))
            {
                int eq = entry.IndexOf('=');
                if (eq <= 0) continue;
                string name = entry.Substring(eq + 1).Trim();
                list.Add(new Dictionary<string, object> { ["id"] = entry.Substring(0, eq).Trim(), ["name"] = name, ["first_name"] = name.Split(' ')[0] });
            }
            return list;
        }
    }
}
