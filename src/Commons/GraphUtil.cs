using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

// Pictures of Facebook profiles: downloads run on a Coroutiner, so any class can ask for one.
public static class GraphUtil
{
    public static void LoadImgFromURL(string imgURL, Action<Texture> callback)
    {
        if (string.IsNullOrEmpty(imgURL) || imgURL.Trim().Length == 0)
        {
            return;
        }
        Coroutiner.StartCoroutine(LoadImg(imgURL, callback));
    }

    static IEnumerator LoadImg(string imgURL, Action<Texture> callback)
    {
        UnityWebRequest www = UnityWebRequestTexture.GetTexture(imgURL);
        yield return www.SendWebRequest();
        if (www.isNetworkError || www.isHttpError)
        {
            Debug.Log("Profile picture not loaded from " + imgURL + ": " + www.error);
            yield break;
        }
        callback(DownloadHandlerTexture.GetContent(www));
    }

    // The url of a Graph object's "picture" field ({"picture":{"data":{"url":...}}}), or null.
    public static string GetPictureURL(IDictionary<string, object> graphObject)
    {
        object picture, data, url;
        if (graphObject != null && graphObject.TryGetValue("picture", out picture) && picture is IDictionary<string, object>
            && ((IDictionary<string, object>)picture).TryGetValue("data", out data) && data is IDictionary<string, object>
            && ((IDictionary<string, object>)data).TryGetValue("url", out url))
        {
            return url as string;
        }
        return null;
    }
}
