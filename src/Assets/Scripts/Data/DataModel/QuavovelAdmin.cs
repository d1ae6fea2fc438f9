using UnityEngine;

// The developers' switches, set in the scene: admin tools, recording shots for the AI database, and reading the
// game's config from the data shipped in Resources instead of the downloaded asset bundle.
public class QuavovelAdmin : MonoBehaviour
{
    private static QuavovelAdmin _instance;

    public bool isAdmin;
    public bool createAIDatabase;
    public bool assetBundleFromLocal = true;

    public static QuavovelAdmin instance
    {
        get
        {
            if (_instance == null)
                _instance = new GameObject(typeof(QuavovelAdmin).Name).AddComponent<QuavovelAdmin>();
            return _instance;
        }
    }

    void Awake()
    {
        if (_instance == null || _instance == this)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }
}
