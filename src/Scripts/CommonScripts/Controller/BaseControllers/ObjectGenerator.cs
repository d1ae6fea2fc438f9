using UnityEngine;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;

public class ObjectGenerator : MonoBehaviour
{

    /// <summary>
    /// Resources.Load returns null for a missing path, and Instantiate then throws. The "as" cast
    /// yields null if the asset is not a GameObject.
    /// </summary>
    public static GameObject GenerateObject(string objectPath) {
        return Instantiate(Resources.Load(objectPath)) as GameObject;
    }


    public static GameObject GenerateUI(string objectPath) {
        return Instantiate(Resources.Load(objectPath)) as GameObject;
    }

    public static AudioClip LoadAudio(string audioClip) {
        // Paths are relative to an "Audio/" folder under Resources. A copy of the clip is
        // returned, not the loaded asset itself.
        return (Instantiate(Resources.Load<AudioClip>("Audio/" + audioClip)));
    }

    // Current Asset Bundle.
    private static string currentAI = string.Empty;

    /// <summary>
    /// Load the AI asset.
    /// </summary>
    /// <param name="objectPath">Path of the prefab in AI Database.</param>
    public static GameObject GenerateAIEngineDatabase(string objectPath) {
        // Bundle assets are looked up without the folder prefix. Replace removes every occurrence
        // of "AI Engine/", not only the leading one.
        string objectName = objectPath.Replace("AI Engine/", string.Empty);

        // The bundle for this URL must already be held by AssetBundleManager before this call.
        AssetBundle ai = AssetBundleManager.Instance.getAssetBundle(DashboardManager.Instance.dashboardInfo.AssetBundleData.AIURL);

        // LoadAsset returns null for an unknown name, and Instantiate then throws.
        return Instantiate(ai.LoadAsset<GameObject>(objectName));
    }

    /// <summary>
    /// Load the AI extension asset.
    /// </summary>
    /// <param name="objectPath">Path of the prefab in AI Database.</param>
    public static GameObject GenerateAIDatabase_Extension(string objectPath) {
        // Same prefix stripping as GenerateAIEngineDatabase, but for the extension bundle.
        string objectName = objectPath.Replace("AI Database Extension/", string.Empty);

        AssetBundle ai = AssetBundleManager.Instance.getAssetBundle(DashboardManager.Instance.dashboardInfo.AssetBundleData.AIExtensionURL);

        Debug.Log("objectName " + objectName);
        return Instantiate(ai.LoadAsset<GameObject>(objectName));
    }

}
