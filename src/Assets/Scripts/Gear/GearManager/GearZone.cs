/*
 * Drives the gear screen's tab bar and its outfit panels. A tab press goes through activeBtn,
 * which first hides every tab highlight and icon panel through resetBtnImages and then shows the
 * chosen one. For the top, bottom and shoe tabs it also marks that category as seen in the
 * player's stash and hides its badge, while CheckNotifier rebuilds those badges from the same seen
 * flags each time the component is enabled. makeGearActive shows or hides the whole screen, and
 * IconZone tiles read the coin and diamond sprites from here.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Shop;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Network;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gear;
using Com.Quavovel.Bowling.Gameplay;

public class GearZone : MonoBehaviour
{


    /// <summary>
    /// Root object of the gear screen, toggled together with mainObj by makeGearActive.
    /// </summary>
    public GameObject gearscreenMainParent;
    /// <summary>
    /// Gear panel that makeGearActive toggles along with its grandparent; IconZone parents its
    /// purchase popup three levels above this transform.
    /// </summary>
    public Transform mainObj;
    /// <summary>
    /// Tab highlight backgrounds: resetBtnImages hides the first five, and activeBtn then shows the
    /// one for the chosen tab.
    /// </summary>
    public Transform topBtnBG;
    public Transform bottomBtnBg;
    public Transform shoesBtnBg;
    public Transform setsbtnBg;
    public Transform playerBtnBg;
    public Transform playerGestureBtnBg;
    public GameObject iconSetPrefab;
    /// <summary>
    /// Gender choice content; as with the icon containers below, the object two levels above it is
    /// what gets shown or hidden.
    /// </summary>
    public Transform genderIconContainer;



    /// <summary>
    /// Per-gender, per-category icon containers; each one's grandparent is the panel that activeBtn
    /// opens for its tab and resetBtnImages closes.
    /// </summary>
    public Transform maletopIconContainer;
    public Transform malebottomIconContainer;
    public Transform maleshoesIconContainer;
    public Transform maleSetIconContainer;

    public Transform femaletopIconContainer;
    public Transform femalebottomIconContainer;
    public Transform femaleshoesIconContainer;
    public Transform femaleSetIconContainer;

    /// <summary>
    /// Materials that SetDefaultTexture resets, each paired by name with a currenttexture field
    /// below.
    /// </summary>
    public Material body;
    public Material pants;
    public Material shoes;
    public Material jersey;
    public Material hair;

    public Material fbody;
    public Material fpants;
    public Material fshoes;
    public Material fjersey;
    public Material fhair;

    /// <summary>
    /// Textures SetDefaultTexture copies into the main, emission and detail albedo slots of the
    /// matching material.
    /// </summary>
    public Texture currenttexturebody;
    public Texture currenttexturePants;
    public Texture currenttextureShoes;
    public Texture currenttextureJersey;
    public Texture currenttextureHair;

    public bool loadAssestBundleEnable;

    /// <summary>
    /// Price icons read by IconZone.setDataGear: coin for soft currency, diamond for everything
    /// else.
    /// </summary>
    public Sprite coin, diamond;


    /// <summary>
    /// Male mesh arrays, filled by SetMeshRefrences when the avatar controller's gender is anything
    /// other than FEMALE.
    /// </summary>
    public Transform[] _hairMesh;
    public Transform[] _shoeMesh;
    public Transform[] _tshirtMesh;
    public Transform[] _pantsMesh;

    /// <summary>
    /// Female mesh arrays, filled only when the controller's gender is FEMALE; the set not chosen
    /// keeps whatever it held before.
    /// </summary>
    public Transform[] _fhairMesh;
    public Transform[] _fshoeMesh;
    public Transform[] _ftshirtMesh;
    public Transform[] _fpantsMesh;

    /// <summary>
    /// Badges for categories whose seen flag in the stash is still false; CheckNotifier sets them
    /// and activeBtn clears them.
    /// </summary>
    public Transform tshirtNotifier, pantsNotifier, shoesNotifier, ftshirtNotifier, fpantsNotifier, fshoesNotifier;

    public ParticleSystem tshirtparticleChange;
    public ParticleSystem pantParticleChange;
    public ParticleSystem shoesPartilceChange;
    public ParticleSystem shortsParticleChange;

    public ParticleSystem ftshirtparticleChange;
    public ParticleSystem fpantParticleChange;
    public ParticleSystem fshortsParticleChange;
    public Transform femaleAvatar;
    public Transform maleAvatar;
    public Animator maleAvatarAnimator;
    public Animator femaleAvatarAnimator;

    public GameObject maleAvatarLeftBall, maleAvatarRightBall;
    public GameObject femaleAvatarLeftBall, femaleAvatarRightBall;

    void Awake()
    {
    }

    /// <summary>
    /// Puts each saved texture into all three slots of its material so the slots stay in step; the
    /// change shows on every renderer that uses the same Material object.
    /// </summary>
    public void SetDefaultTexture()
    {
        body.mainTexture = currenttexturebody;
        body.SetTexture("_EmissionMap", currenttexturebody);
        body.SetTexture("_DetailAlbedoMap", currenttexturebody);

        pants.mainTexture = currenttexturePants;
        pants.SetTexture("_EmissionMap", currenttexturePants);
        pants.SetTexture("_DetailAlbedoMap", currenttexturePants);

        shoes.mainTexture = currenttextureShoes;
        shoes.SetTexture("_EmissionMap", currenttextureShoes);
        shoes.SetTexture("_DetailAlbedoMap", currenttextureShoes);

        jersey.mainTexture = currenttextureJersey;
        jersey.SetTexture("_EmissionMap", currenttextureJersey);
        jersey.SetTexture("_DetailAlbedoMap", currenttextureJersey);

        hair.mainTexture = currenttextureHair;
        hair.SetTexture("_EmissionMap", currenttextureHair);
        hair.SetTexture("_DetailAlbedoMap", currenttextureHair);
    }

    void Start()
    {
        // Needs AvatarTextureController.instance to be assigned by the time Start runs.
        SetMeshRefrences();
    }

    public void SetMeshRefrences()
    {
        // The arrays are assigned by reference, not copied, so these fields point at the
        // controller's own arrays.
        if (AvatarTextureController.instance.typeOfGender == GenderType.FEMALE)
        {
            _fhairMesh = AvatarTextureController.instance._hairMesh;
            _fshoeMesh = AvatarTextureController.instance._shoesMesh;
            _ftshirtMesh = AvatarTextureController.instance._tshirtMesh;
            _fpantsMesh = AvatarTextureController.instance._pantsMesh;
        }
        else
        {
            _hairMesh = AvatarTextureController.instance._hairMesh;
            _shoeMesh = AvatarTextureController.instance._shoesMesh;
            _tshirtMesh = AvatarTextureController.instance._tshirtMesh;
            _pantsMesh = AvatarTextureController.instance._pantsMesh;
        }
    }

    private void OnEnable()
    {
        // Runs on every enable, so the badges reflect seen flags that changed while the screen was
        // hidden.
        CheckNotifier();
    }

    /// <summary>
    /// Hides all six badges first so the badges of the gender not in use stay off, then shows each
    /// badge of the current gender whose seen flag is false.
    /// </summary>
    public void CheckNotifier()
    {
        ExtensionMethods.SetActive(tshirtNotifier, false);
        ExtensionMethods.SetActive(pantsNotifier, false);
        ExtensionMethods.SetActive(shoesNotifier, false);

        ExtensionMethods.SetActive(ftshirtNotifier, false);
        ExtensionMethods.SetActive(fpantsNotifier, false);
        ExtensionMethods.SetActive(fshoesNotifier, false);

        // Gender comes from DailyBonusPrefabScript here; any value other than MALE selects the
        // female badges.
        if (DailyBonusPrefabScript.instance.GetCurrentSelectedGender() == GenderType.MALE)
        {
            if (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.gearBottomSeen)
            {
                ExtensionMethods.SetActive(pantsNotifier, true);
            }
            if (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.gearShoeSeen)
            {
                ExtensionMethods.SetActive(shoesNotifier, true);
            }
            if (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.gearTopSeen)
            {
                ExtensionMethods.SetActive(tshirtNotifier, true);
            }
        }
        else
        {
            if (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.fgearBottomSeen)
            {
                ExtensionMethods.SetActive(fpantsNotifier, true);
            }
            if (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.fgearShoeSeen)
            {
                ExtensionMethods.SetActive(fshoesNotifier, true);
            }
            if (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.fgearTopSeen)
            {
                ExtensionMethods.SetActive(ftshirtNotifier, true);
            }
        }
    }

    public void resetZone()
    {
        resetBtnImages();
    }
    /// <summary>
    /// Leaves no tab highlighted and no icon panel open; activeBtn relies on this so that at most
    /// one panel is visible afterwards.
    /// </summary>
    private void resetBtnImages()
    {

        topBtnBG.gameObject.SetActive(false);
        bottomBtnBg.gameObject.SetActive(false);
        shoesBtnBg.gameObject.SetActive(false);
        setsbtnBg.gameObject.SetActive(false);
        playerBtnBg.gameObject.SetActive(false);

        ExtensionMethods.SetActive(maletopIconContainer.parent.parent, false);
        ExtensionMethods.SetActive(malebottomIconContainer.parent.parent, false);
        ExtensionMethods.SetActive(maleshoesIconContainer.parent.parent, false);
        ExtensionMethods.SetActive(maleSetIconContainer.parent.parent, false);

        ExtensionMethods.SetActive(femaletopIconContainer.parent.parent, false);
        ExtensionMethods.SetActive(femalebottomIconContainer.parent.parent, false);
        ExtensionMethods.SetActive(femaleshoesIconContainer.parent.parent, false);
        ExtensionMethods.SetActive(femaleSetIconContainer.parent.parent, false);

        ExtensionMethods.SetActive(genderIconContainer.parent.parent, false);


    }

    /// <summary>
    /// Example: MTOP hides everything, shows the top highlight and the male top panel, sets
    /// gearTopSeen to true and hides tshirtNotifier. A type without a case leaves every panel
    /// closed.
    /// </summary>
    public void activeBtn(GearItemType type)
    {
        resetBtnImages();
        switch (type)
        {

            // The gender and set tabs have no seen flag or badge to clear.
            case GearItemType.GENDER:
                playerBtnBg.gameObject.SetActive(true);
                genderIconContainer.parent.parent.gameObject.SetActive(true);
                break;
            // Male and female tabs of the same category share one highlight background.
            case GearItemType.MTOP:
                topBtnBG.gameObject.SetActive(true);

                maletopIconContainer.parent.parent.gameObject.SetActive(true);
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.gearTopSeen = true;
                ExtensionMethods.SetActive(tshirtNotifier, false);
                break;
            case GearItemType.MSHOES:
                shoesBtnBg.gameObject.SetActive(true);
                maleshoesIconContainer.parent.parent.gameObject.SetActive(true);
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.gearShoeSeen = true;
                ExtensionMethods.SetActive(shoesNotifier, false);
                break;
            case GearItemType.MBOTTOM:
                bottomBtnBg.gameObject.SetActive(true);
                malebottomIconContainer.parent.parent.gameObject.SetActive(true);
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.gearBottomSeen = true;
                ExtensionMethods.SetActive(pantsNotifier, false);
                break;
            case GearItemType.MSET:
                setsbtnBg.gameObject.SetActive(true);
                maleSetIconContainer.parent.parent.gameObject.SetActive(true);
                break;
            case GearItemType.FETOP:
                topBtnBG.gameObject.SetActive(true);
                femaletopIconContainer.parent.parent.gameObject.SetActive(true);
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.fgearTopSeen = true;
                ExtensionMethods.SetActive(ftshirtNotifier, false);
                break;
            case GearItemType.FESHOES:
                shoesBtnBg.gameObject.SetActive(true);
                femaleshoesIconContainer.parent.parent.gameObject.SetActive(true);
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.fgearShoeSeen = true;
                ExtensionMethods.SetActive(fshoesNotifier, false);
                break;
            case GearItemType.FEBOTTOM:
                bottomBtnBg.gameObject.SetActive(true);
                femalebottomIconContainer.parent.parent.gameObject.SetActive(true);
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.fgearBottomSeen = true;
                ExtensionMethods.SetActive(fpantsNotifier, false);
                break;
            case GearItemType.FESET:
                setsbtnBg.gameObject.SetActive(true);
                femaleSetIconContainer.parent.parent.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Shows or hides the gear panel, the screen root and the panel's grandparent together.
    /// </summary>
    public void makeGearActive(bool status)
    {
        mainObj.gameObject.SetActive(status);
        gearscreenMainParent.SetActive(status);
        ExtensionMethods.SetActive(mainObj.parent.parent, status);
    }
}
