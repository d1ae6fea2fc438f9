/*
 * Keeps a single holder object alive across scene loads and spawns the timer prefabs as its
 * children. It also reports whether the player's or the rival's selected character is female or
 * male.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Com.Quavovel.Bowling.NPC;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;

public class DailyBonusPrefabScript : MonoBehaviour
{
    public static DailyBonusPrefabScript instance;
    GameObject bonusPrefabs;
    int genderID;
    // Use this for initialization
    void Start()
    {
        // The first instance is kept and marked DontDestroyOnLoad; any later copy destroys its own
        // object at once.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
        CreateObject();
    }

    /// <summary>
    /// A prefab is spawned only when no object with its "(Clone)" name exists. Each spawned prefab
    /// is parented here so it persists with this object; bonusPrefabs ends up holding only the last
    /// one spawned.
    /// </summary>
    void CreateObject()
    {
        if (GameObject.Find("GetLatestTimeFromServer(Clone)") == null)
        {
            bonusPrefabs = ObjectGenerator.GenerateObject("DailyTimerPrefabs/GetLatestTimeFromServer");
            bonusPrefabs.transform.parent = this.transform;
        }
        if (GameObject.Find("CredBonusPrefab(Clone)") == null)
        {
            bonusPrefabs = ObjectGenerator.GenerateObject("DailyTimerPrefabs/CredBonusPrefab");
            bonusPrefabs.transform.parent = this.transform;
        }
        if (GameObject.Find("JackpotTimerPrefab(Clone)") == null)
        {
            bonusPrefabs = ObjectGenerator.GenerateObject("DailyTimerPrefabs/JackpotTimerPrefab");
            bonusPrefabs.transform.parent = this.transform;
        }
        if (GameObject.Find("PacksTimerPrefab(Clone)") == null)
        {
            bonusPrefabs = ObjectGenerator.GenerateObject("DailyTimerPrefabs/PacksTimerPrefab");
            bonusPrefabs.transform.parent = this.transform;
        }
        if (GameObject.Find("CleaningMachineTimerPrefab(Clone)") == null)
        {
            bonusPrefabs = ObjectGenerator.GenerateObject("DailyTimerPrefabs/CleaningMachineTimerPrefab");
            bonusPrefabs.transform.parent = this.transform;
        }
    }

    public GenderType GetCurrentSelectedGender()
    {
        // selectedGenderID is 1-based, so ID 1 reads parentCharacter[0]. Any type other than
        // FEMALE is returned as MALE.
        if (ClassReferencesData.instance.gearData.parentCharacter[Com.Quavovel.Bowling.Api.DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID - 1].genderType == GenderType.FEMALE)
        {
            return GenderType.FEMALE;
        }
        else
        {
            return GenderType.MALE;
        }
    }

    /// <summary>
    /// Uses the rival's selected ID when RivalProfile exists; otherwise it falls back to the last
    /// ID stored in genderID.
    /// </summary>
    public GenderType GetCurrentOppSelectedGender()
    {
        if (RivalProfile.instance != null)
        {
            genderID = RivalProfile.instance.currentSelectedGenderID;
        }
        if (ClassReferencesData.instance.gearData.parentCharacter[genderID - 1].genderType == GenderType.FEMALE)
        {
            return GenderType.FEMALE;
        }
        else
        {
            return GenderType.MALE;
        }
    }
}
