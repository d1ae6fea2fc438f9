using UnityEngine;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using UnityEngine.UI;

using System;
using UnityEngine.Networking;

public class VersionChecker : MonoBehaviour
{
    #region this is for version checking for force and optional update
    public VersionChecker()
    {

    }

    public static bool isNewUpdateAvailable(UpdateInfo info)
    {
        if (info == null)
        {
            return false;
        }
        string index1 = Application.version;
        string index2 = "0";
#if UNITY_ANDROID
        index2 = info.AndroidVersion;
#elif UNITY_IOS
        index2 = info.iOSVersion;
#endif
        string[] versionListAppVersion = index1.Split('.');
        string[] versionListIndex2 = index2.Split('.');
        int serverVersion = 0, appVersion = 0;
        for (int i = 0; i < versionListIndex2.Length; i++)
        {
            if (versionListAppVersion.Length < (i + 1))
            {
                return true;
            }
            int.TryParse(versionListAppVersion[i], out appVersion);
            int.TryParse(versionListIndex2[i], out serverVersion);
            if (serverVersion > appVersion)
            {
                return true;
            }
            else if (serverVersion == appVersion)
            {
                continue;
            }
            else
            {
                return false;
            }
        }
        return false;

    }

    #endregion
}
