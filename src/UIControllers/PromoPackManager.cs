/*
 * Shows the starter-pack offer inside a container and switches a spotlight on or off depending on
 * whether any pack is present. When enabled it checks each starter-pack entry against the player's
 * match count and claim flag. It then reuses, recovers or creates the pack UI and caches it on the
 * shared object references. After that it polls every half second, turning the spotlight on once
 * both the starter and country pack references are null.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Base_References;

public class PromoPackManager : MonoBehaviour
{
    public Transform container;

    BallData ballDataScript;

    int packID;
    public int countOfChild;
    public static PromoPackManager instance;

    bool isStop;
    public GameObject spotLight;
    public static bool firsttimeC;
    /// <summary>
    /// Static, so it is shared by all instances and stays set once a starter pack has been created.
    /// </summary>
    public static bool firsttimeS;

    Transform promopack;
    Transform countrypack;

    void Awake()
    {
        instance = this;
    }

    void OnDisable()
    {
        // Particles tied to pack pop-ups are cleared whenever this panel is disabled.
        EventManager.ParticleDestroyOnClosed();
    }

    void OnEnable()
    {
        for (int i = 0; i < ClassReferencesData.instance.promotionsData.PromotionalPopUpData.Length; i++)
        {
            if (ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].typeofPack == Packtype.StarterPack)
            {
                // The offer unlocks by match count: with afterNumberofGames 5, 5 matches shows it
                // and 4 does not.
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches >= ClassReferencesData.instance.promotionsData.PromotionalPopUpData[i].afterNumberofGames)
                {
                    promotionsInfo promoDetaisl = DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[i];

                    if (promoDetaisl.HasClaimed == "0")
                    {
                        // If a pack was created before but the cached reference is null, the clone
                        // is looked up by its instantiated name and cached again instead of making
                        // a duplicate.
                        if(firsttimeS == true && ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPack == null)
                        {
                            promopack = container.transform.FindChild("StarterPack(Clone)");
                            if (promopack != null)
                            {
                                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPack = promopack.gameObject;
                            }
                        }

                        if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPack != null)
                        {
                            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPack.SetActive(true);
                        }
                        else
                        {
                            GameObject packInstance = ObjectGenerator.GenerateUI("UI/StarterPack");
                            packInstance.transform.SetParent(container, false);
                            // Passing false to SetParent keeps the prefab's local layout values,
                            // and first sibling puts the pack ahead of the container's other
                            // children.
                            packInstance.transform.SetAsFirstSibling();

                            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPack = packInstance;
                            firsttimeS = true;
                        }
                    }
                }
            }
        }
        countOfChild = container.childCount;
        // Starts immediately and repeats every 0.5 seconds.
        InvokeRepeating("CheckChildCount", 0.0f, 0.5f);
    }

    public void CheckChildCount()
    {
        countOfChild = container.childCount;
        if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPack == null && ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.countryPack == null)
        {
            spotLight.SetActive(true);
        }
        else if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPack != null || ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.countryPack != null)
        {
            spotLight.SetActive(false);
        }
    }
}
