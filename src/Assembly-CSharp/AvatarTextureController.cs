/*
 * Dresses an avatar from the gear choices stored in the dashboard profile, by pushing textures
 * into the shared materials of its body, hair, top, bottom and shoe renderers and toggling
 * alternative mesh objects to match the chosen cloth type. OnEnable picks the male or female pass.
 * Each pass fetches textures by a prefix-plus-number key through getTextureOnclick, switches
 * meshes through the Set…Mesh helpers, and then fills any still-empty slot with a default texture.
 * CurrentSelected separately reads a saved string array and turns one entry into a number.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using System.Text.RegularExpressions;
using UnityEngine;
/// <summary>
/// Of these values, only FEMALE changes behaviour in this class; every other value, including
/// FEMALE_CHANGE_ROOM, takes the male pass in OnEnable.
/// </summary>
public enum GenderType
{
    MALE,
    FEMALE,
    MALE_CHANGE_ROOM,
    FEMALE_CHANGE_ROOM
}

public class AvatarTextureController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so with several controllers in a scene it points at whichever one woke last.
    /// </summary>
    public static AvatarTextureController instance; // Singleton
    /// <summary>
    /// Of the renderers below, only jerseyMaterial, pantsMaterail, bodytexturematerail,
    /// hairtextureMaterial and shoestextureMaterail are written by this class, and always through
    /// sharedMaterial.
    /// </summary>
    public SkinnedMeshRenderer jerseyMaterial;
    public SkinnedMeshRenderer jerseyMaterial2;
    public SkinnedMeshRenderer pantsMaterail;
    public SkinnedMeshRenderer pantsMaterail2;
    public SkinnedMeshRenderer pantsMaterail3;
    public SkinnedMeshRenderer bodytexturematerail;
    public SkinnedMeshRenderer hairtextureMaterial;
    public SkinnedMeshRenderer shoestextureMaterail;
    public SkinnedMeshRenderer shoestextureMaterail2;
    public MeshRenderer hairtextureMaterial2;
    public MeshRenderer hairtextureMaterial3;
    public MeshRenderer ballLeft;
    public MeshRenderer ballRight;
    public MeshRenderer hairtextureMaterial4;

    /// <summary>
    /// Fallbacks that are applied only when the matching material still has no main texture after
    /// the selected gear has been loaded.
    /// </summary>
    public Texture defaultjerseyTexture;
    public Texture defaultpantsTexture;
    public Texture defaultbodyTexture;
    public Texture defaulthairtexture;
    public Texture defaultshoestexture;

    /// <summary>
    /// Overwritten on every getTextureOnclick call while the asset-bundle path is active, so it
    /// always holds the bundle from the most recent lookup.
    /// </summary>
    [HideInInspector]
    public AssetBundle textureBudle;
    string[] customedata = new string[5];

    [HideInInspector]
    public int currentSelectedjersey;
    [HideInInspector]
    public int currentselectedshoes;
    [HideInInspector]
    public int currentselectedface;
    [HideInInspector]
    public int currentselectedshorts;
    [HideInInspector]
    public int currentselectedhairs;
    public bool onceGeted;
    /// <summary>
    /// Chooses between an asset bundle and Resources in getTextureOnclick; nothing shown here
    /// changes it from its initial true.
    /// </summary>
    private bool useAssestBundle = true;
    public GenderType typeOfGender;
    public Material hairOpp;
    public Material hairOpp2;

    /// <summary>
    /// The mesh objects are chosen by index: for hair by gender ID, for shirt, shoes and pants by
    /// cloth type (index 0 or 1 for male, 0 to 2 for female pants).
    /// </summary>
    public Transform[] _hairMesh;
    public Transform[] _shoesMesh;
    public Transform[] _bodyMesh;
    public Transform[] _tshirtMesh;
    public Transform[] _pantsMesh;
    /// <summary>
    /// Registers the static instance before any OnEnable runs on this object.
    /// </summary>
    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Re-dresses the avatar each time the object is enabled, so profile changes made while it was
    /// disabled show up when it is shown again.
    /// </summary>
    void OnEnable()
    {
        if (typeOfGender == GenderType.FEMALE)
        {
            CheckCurrentTextureFemale();
            Debug.Log("New female ");
        }
        else
        {
            CheckCurrentTexture();
        }
    }

    /// <summary>
    /// Male pass. Each slot is loaded only when its ID in MyStash is above zero; an ID of 0 leaves
    /// whatever texture the shared material already had. Any exception, such as a missing renderer
    /// or an out-of-range mesh index, is swallowed by the empty catch and ends the method, so later
    /// slots and the default fallbacks are skipped.
    /// </summary>
    public void CheckCurrentTexture()
    {
        try
        {

            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID > 0)
            {
                // Writing to sharedMaterial changes the material asset itself, so every renderer
                // using it changes too and the texture persists across enable cycles. The same
                // texture is then copied into the emission and detail albedo maps so all three
                // stay in step.
                jerseyMaterial.sharedMaterial.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID);
                jerseyMaterial.sharedMaterial.SetTexture("_EmissionMap", jerseyMaterial.sharedMaterial.mainTexture);
                jerseyMaterial.sharedMaterial.SetTexture("_DetailAlbedoMap", jerseyMaterial.sharedMaterial.mainTexture);
                SetMaleTshirtMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID);
            }
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID > 0)
            {
                pantsMaterail.sharedMaterial.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID);
                pantsMaterail.sharedMaterial.SetTexture("_EmissionMap", pantsMaterail.sharedMaterial.mainTexture);
                pantsMaterail.sharedMaterial.SetTexture("_DetailAlbedoMap", pantsMaterail.sharedMaterial.mainTexture);
                SetMalePantMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID);
            }
            // Gated by the set ID, but the hair texture key uses "ha_" with the gender ID, so hair
            // follows the chosen body; gender 2 loads "ha_t2".
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetID > 0)
            {
                hairtextureMaterial.sharedMaterial.mainTexture = getTextureOnclick("ha_", DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID);
                hairtextureMaterial.sharedMaterial.SetTexture("_EmissionMap", hairtextureMaterial.sharedMaterial.mainTexture);
                hairtextureMaterial.sharedMaterial.SetTexture("_DetailAlbedoMap", hairtextureMaterial.sharedMaterial.mainTexture);
            }
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID > 0)
            {
                shoestextureMaterail.sharedMaterial.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID);
                shoestextureMaterail.sharedMaterial.SetTexture("_EmissionMap", shoestextureMaterail.sharedMaterial.mainTexture);
                shoestextureMaterail.sharedMaterial.SetTexture("_DetailAlbedoMap", shoestextureMaterail.sharedMaterial.mainTexture);
                SetMaleShoesMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID);
            }
            // Also switches hair meshes. The loop hides mesh i on each pass and re-shows the
            // selected one, so afterwards only index gender ID minus 1 is active; gender 3 leaves
            // only _hairMesh[2] visible. A gender ID above the array length throws and ends the
            // pass through the catch.
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID > 0)
            {
                bodytexturematerail.sharedMaterial.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID);
                for (int i = 0; i < _hairMesh.Length; i++)
                {
                    _hairMesh[i].SetActive(false);
                    _hairMesh[DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID - 1].SetActive(true);
                }
            }
            // Fallback stage: a slot is empty here when its ID was 0 and nothing was assigned
            // before, or when the lookup returned null because no texture matched the key. The
            // body gets only a main texture, with no emission or detail map.
            if (jerseyMaterial.sharedMaterial.mainTexture == null)
            {
                jerseyMaterial.sharedMaterial.mainTexture = defaultjerseyTexture;
                jerseyMaterial.sharedMaterial.SetTexture("_EmissionMap", defaultjerseyTexture);
                jerseyMaterial.sharedMaterial.SetTexture("_DetailAlbedoMap", defaultjerseyTexture);
            }
            if (pantsMaterail.sharedMaterial.mainTexture == null)
            {
                pantsMaterail.sharedMaterial.mainTexture = defaultpantsTexture;
                pantsMaterail.sharedMaterial.SetTexture("_EmissionMap", defaultpantsTexture);
                pantsMaterail.sharedMaterial.SetTexture("_DetailAlbedoMap", defaultpantsTexture);
            }
            if (bodytexturematerail.sharedMaterial.mainTexture == null)
            {
                bodytexturematerail.sharedMaterial.mainTexture = defaultbodyTexture;
            }
            if (hairtextureMaterial.sharedMaterial.mainTexture == null)
            {
                hairtextureMaterial.sharedMaterial.mainTexture = defaulthairtexture;
                hairtextureMaterial.sharedMaterial.SetTexture("_EmissionMap", defaulthairtexture);
                hairtextureMaterial.sharedMaterial.SetTexture("_DetailAlbedoMap", defaulthairtexture);
            }
            if (shoestextureMaterail.sharedMaterial.mainTexture == null)
            {
                shoestextureMaterail.sharedMaterial.mainTexture = defaultshoestexture;
                shoestextureMaterail.sharedMaterial.SetTexture("_EmissionMap", defaultshoestexture);
                shoestextureMaterail.sharedMaterial.SetTexture("_DetailAlbedoMap", defaultshoestexture);
            }
            //replicaationduplocate
            if (jerseyMaterial.sharedMaterial.mainTexture == null)
            {
                jerseyMaterial.sharedMaterial.mainTexture = defaultjerseyTexture;
                jerseyMaterial.sharedMaterial.SetTexture("_EmissionMap", defaultjerseyTexture);
                jerseyMaterial.sharedMaterial.SetTexture("_DetailAlbedoMap", defaultjerseyTexture);
            }
            if (pantsMaterail.sharedMaterial.mainTexture == null)
            {
                pantsMaterail.sharedMaterial.mainTexture = defaultpantsTexture;
                pantsMaterail.sharedMaterial.SetTexture("_EmissionMap", defaultpantsTexture);
                pantsMaterail.sharedMaterial.SetTexture("_DetailAlbedoMap", defaultpantsTexture);
            }
            if (bodytexturematerail.sharedMaterial.mainTexture == null)
            {
                bodytexturematerail.sharedMaterial.mainTexture = defaultbodyTexture;
            }
            if (hairtextureMaterial.sharedMaterial.mainTexture == null)
            {
                hairtextureMaterial.sharedMaterial.mainTexture = defaulthairtexture;
                hairtextureMaterial.sharedMaterial.SetTexture("_EmissionMap", defaulthairtexture);
                hairtextureMaterial.sharedMaterial.SetTexture("_DetailAlbedoMap", defaulthairtexture);
            }
            if (shoestextureMaterail.sharedMaterial.mainTexture == null)
            {
                shoestextureMaterail.sharedMaterial.mainTexture = defaultshoestexture;
                shoestextureMaterail.sharedMaterial.SetTexture("_EmissionMap", defaultshoestexture);
                shoestextureMaterail.sharedMaterial.SetTexture("_DetailAlbedoMap", defaultshoestexture);
            }
        }
        catch (System.Exception)
        {
        }
    }
    /// <summary>
    /// Female pass, built like the male one, but top and shoes get no mesh switch and only pants
    /// call a mesh helper. Failures end the method silently through the empty catch, as in the male
    /// pass.
    /// </summary>
    public void CheckCurrentTextureFemale()
    {
        try
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID > 0)
            {
                jerseyMaterial.sharedMaterial.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID);
                jerseyMaterial.sharedMaterial.SetTexture("_EmissionMap", jerseyMaterial.sharedMaterial.mainTexture);
                jerseyMaterial.sharedMaterial.SetTexture("_DetailAlbedoMap", jerseyMaterial.sharedMaterial.mainTexture);
            }
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID > 0)
            {
                pantsMaterail.sharedMaterial.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID);
                pantsMaterail.sharedMaterial.SetTexture("_EmissionMap", pantsMaterail.sharedMaterial.mainTexture);
                pantsMaterail.sharedMaterial.SetTexture("_DetailAlbedoMap", pantsMaterail.sharedMaterial.mainTexture);
                // SetFemalePantMesh indexes the female bottom list without a bounds check, so an
                // ID beyond that list throws here and skips every later step of this pass.
                SetFemalePantMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID);
            }
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleSetID > 0)
            {
                hairtextureMaterial.sharedMaterial.mainTexture = getTextureOnclick("ha_", DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID);
                hairtextureMaterial.sharedMaterial.SetTexture("_EmissionMap", hairtextureMaterial.sharedMaterial.mainTexture);
                hairtextureMaterial.sharedMaterial.SetTexture("_DetailAlbedoMap", hairtextureMaterial.sharedMaterial.mainTexture);
            }
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesID > 0)
            {
                shoestextureMaterail.sharedMaterial.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesID);
                shoestextureMaterail.sharedMaterial.SetTexture("_EmissionMap", shoestextureMaterail.sharedMaterial.mainTexture);
                shoestextureMaterail.sharedMaterial.SetTexture("_DetailAlbedoMap", shoestextureMaterail.sharedMaterial.mainTexture);
            }
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID > 0)
            {
                bodytexturematerail.sharedMaterial.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID);
                // Hair mesh choice maps gender 5 to index 1, gender 6 to index 2 and any other
                // positive ID to index 0. As in the male loop, each pass hides mesh i and re-shows
                // the chosen one, so only that mesh stays active; this needs at least three
                // entries when gender is 6.
                for (int i = 0; i < _hairMesh.Length; i++)
                {
                    _hairMesh[i].SetActive(false);
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID == 5)
                    {
                        _hairMesh[1].SetActive(true);
                    }
                    else if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID == 6)
                    {
                        _hairMesh[2].SetActive(true);
                    }
                    else
                    {
                        _hairMesh[0].SetActive(true);
                    }
                }
            }
            // Same fallback order as the male pass: jersey, pants, body, hair, shoes.
            if (jerseyMaterial.sharedMaterial.mainTexture == null)
            {
                jerseyMaterial.sharedMaterial.mainTexture = defaultjerseyTexture;
                jerseyMaterial.sharedMaterial.SetTexture("_EmissionMap", defaultjerseyTexture);
                jerseyMaterial.sharedMaterial.SetTexture("_DetailAlbedoMap", defaultjerseyTexture);
            }
            if (pantsMaterail.sharedMaterial.mainTexture == null)
            {
                pantsMaterail.sharedMaterial.mainTexture = defaultpantsTexture;
                pantsMaterail.sharedMaterial.SetTexture("_EmissionMap", defaultpantsTexture);
                pantsMaterail.sharedMaterial.SetTexture("_DetailAlbedoMap", defaultpantsTexture);
            }
            if (bodytexturematerail.sharedMaterial.mainTexture == null)
            {
                bodytexturematerail.sharedMaterial.mainTexture = defaultbodyTexture;
            }
            if (hairtextureMaterial.sharedMaterial.mainTexture == null)
            {
                hairtextureMaterial.sharedMaterial.mainTexture = defaulthairtexture;
                hairtextureMaterial.sharedMaterial.SetTexture("_EmissionMap", defaulthairtexture);
                hairtextureMaterial.sharedMaterial.SetTexture("_DetailAlbedoMap", defaulthairtexture);
            }
            if (shoestextureMaterail.sharedMaterial.mainTexture == null)
            {
                shoestextureMaterail.sharedMaterial.mainTexture = defaultshoestexture;
                shoestextureMaterail.sharedMaterial.SetTexture("_EmissionMap", defaultshoestexture);
                shoestextureMaterail.sharedMaterial.SetTexture("_DetailAlbedoMap", defaultshoestexture);
            }
            if (jerseyMaterial.sharedMaterial.mainTexture == null)
            {
                jerseyMaterial.sharedMaterial.mainTexture = defaultjerseyTexture;
                jerseyMaterial.sharedMaterial.SetTexture("_EmissionMap", defaultjerseyTexture);
                jerseyMaterial.sharedMaterial.SetTexture("_DetailAlbedoMap", defaultjerseyTexture);
            }
            if (pantsMaterail.sharedMaterial.mainTexture == null)
            {
                pantsMaterail.sharedMaterial.mainTexture = defaultpantsTexture;
                pantsMaterail.sharedMaterial.SetTexture("_EmissionMap", defaultpantsTexture);
                pantsMaterail.sharedMaterial.SetTexture("_DetailAlbedoMap", defaultpantsTexture);
            }
            if (bodytexturematerail.sharedMaterial.mainTexture == null)
            {
                bodytexturematerail.sharedMaterial.mainTexture = defaultbodyTexture;
            }
            if (hairtextureMaterial.sharedMaterial.mainTexture == null)
            {
                // Unlike the earlier hair fallback, this one sets only the main texture and leaves
                // the emission and detail maps as they were.
                hairtextureMaterial.sharedMaterial.mainTexture = defaulthairtexture;
            }
            if (shoestextureMaterail.sharedMaterial.mainTexture == null)
            {
                shoestextureMaterail.sharedMaterial.mainTexture = defaultshoestexture;
                shoestextureMaterail.sharedMaterial.SetTexture("_EmissionMap", defaultshoestexture);
                shoestextureMaterail.sharedMaterial.SetTexture("_DetailAlbedoMap", defaultshoestexture);
            }
        }
        catch (System.Exception)
        {
        }
    }
    /// <summary>
    /// Builds the asset key as prefix, the letter "t", then the number, so ("ha_", 2) becomes
    /// "ha_t2". Returns null when nothing by that name exists, which the callers turn into a
    /// default texture.
    /// </summary>
    public Texture getTextureOnclick(string constanttype, int currentSprite)
    {
        Texture tex = null;
        if (useAssestBundle)
        {
            // Looks up the bundle on every call, using the URL from the dashboard's asset bundle
            // data, rather than caching it between slots.
            textureBudle = Com.Quavovel.Bowling.Data.AssetBundleManager.Instance.getAssetBundle(DashboardManager.Instance.dashboardInfo.AssetBundleData.AllGearsURL);
            tex = textureBudle.LoadAsset<Texture>(constanttype + "t" + currentSprite.ToString());
        }
        else
        {
            // Resources path is "GearData/" plus the same key, for example "GearData/ha_t2".
            tex = Resources.Load("GearData/" + constanttype + "t" + currentSprite.ToString()) as Texture;
        }
        return tex;
    }
    /// <summary>
    /// Chooses between the two male top meshes from the cloth type of the gear at index ID minus 1.
    /// Callers pass only IDs above zero, so the index is never negative.
    /// </summary>
    private void SetMaleTshirtMesh(int selectedTshirt)
    {
        // IDs past the end of the gear list fall back to mesh 0; with 4 tops, ID 5 gives index 4,
        // which is not below 4, so the T-shirt mesh is shown.
        if (selectedTshirt - 1 < ClassReferencesData.instance.gearData.maleData.top.Count)
        {
            if (ClassReferencesData.instance.gearData.maleData.top[selectedTshirt - 1].ClothCurrentType == ClothType.Male_T_Shirt)
            {
                _tshirtMesh[0].SetActive(true);
                _tshirtMesh[1].SetActive(false);

            }
            else
            {
                _tshirtMesh[0].SetActive(false);
                _tshirtMesh[1].SetActive(true);
            }
        }
        else
        {
            _tshirtMesh[0].SetActive(true);
            _tshirtMesh[1].SetActive(false);
        }


    }
    /// <summary>
    /// Same rule as the top helper: Male_Shoes1 shows mesh 0, any other type shows mesh 1, and an
    /// ID past the end of the shoes list falls back to mesh 0.
    /// </summary>
    private void SetMaleShoesMesh(int selectedShoes)
    {

        if (selectedShoes - 1 < ClassReferencesData.instance.gearData.maleData.shoes.Count)
        {
            if (ClassReferencesData.instance.gearData.maleData.shoes[selectedShoes - 1].ClothCurrentType == ClothType.Male_Shoes1)
            {
                _shoesMesh[0].SetActive(true);
                _shoesMesh[1].SetActive(false);

            }
            else
            {
                _shoesMesh[0].SetActive(false);
                _shoesMesh[1].SetActive(true);
            }
        }
        else
        {
            _shoesMesh[0].SetActive(true);
            _shoesMesh[1].SetActive(false);
        }
    }
    /// <summary>
    /// MaleSimple_Jeans shows mesh 0 and any other type shows mesh 1. An ID past the end of the
    /// bottom list shows mesh 0, as in the other male helpers.
    /// </summary>
    private void SetMalePantMesh(int selectedPant)
    {
        if (selectedPant - 1 < ClassReferencesData.instance.gearData.maleData.bottom.Count)
        {
            if (ClassReferencesData.instance.gearData.maleData.bottom[selectedPant - 1].ClothCurrentType == ClothType.MaleSimple_Jeans)
            {
                _pantsMesh[0].SetActive(true);
                _pantsMesh[1].SetActive(false);

            }
            else
            {
                _pantsMesh[0].SetActive(false);
                _pantsMesh[1].SetActive(true);
            }
        }
        else
        {
            _pantsMesh[0].SetActive(true);
            _pantsMesh[1].SetActive(false);
        }
    }
    /// <summary>
    /// Three-way choice: FemaleShort_Jeans shows mesh 0, FemaleSimple_Jeans shows mesh 1, and any
    /// other type shows mesh 2. Exactly one of the three is left active.
    /// </summary>
    private void SetFemalePantMesh(int selectedPant)
    {
        if (ClassReferencesData.instance.gearData.femaleData.bottom[selectedPant - 1].ClothCurrentType == ClothType.FemaleShort_Jeans)
        {
            _pantsMesh[0].SetActive(true);
            _pantsMesh[1].SetActive(false);
            _pantsMesh[2].SetActive(false);

        }
        else if (ClassReferencesData.instance.gearData.femaleData.bottom[selectedPant - 1].ClothCurrentType == ClothType.FemaleSimple_Jeans)
        {
            _pantsMesh[0].SetActive(false);
            _pantsMesh[1].SetActive(true);
            _pantsMesh[2].SetActive(false);
        }
        else
        {
            _pantsMesh[0].SetActive(false);
            _pantsMesh[1].SetActive(false);
            _pantsMesh[2].SetActive(true);
        }
    }
    /// <summary>
    /// Returns the saved number for one gear category, or 1 when the save file does not exist, the
    /// matching entry is null, or the prefix matches no case.
    /// </summary>
    public int CurrentSelected(string constatentype)
    {
        int currentsel = 1;
        if (BInarySerializer.FileExist("avatarCustomizationDataFile"))
        {
            // Assumes the file holds a string array with at least five entries, one per category.
            string[] newStrinf = (string[])BInarySerializer.Load("avatarCustomizationDataFile");
            string lastDigit = null;

            // Prefix to slot mapping: "f_" is 0, "ha_" is 1, "j_" is 2, "se_" is 3 and "sh_" is 4.
            switch (constatentype)
            {
                case "f_":
                    if (newStrinf[0] != null)
                    {
                        // Takes the first run of digits in the saved string, so "j_t12" yields 12.
                        // A string with no digits produces an empty match, and int.Parse then
                        // throws, with no catch in this method.
                        lastDigit = Regex.Match(newStrinf[0], @"\d+").Value;
                        currentsel = int.Parse(lastDigit);
                        return currentsel;
                    }

                    break;
                case "ha_":

                    if (newStrinf[1] != null)
                    {
                        lastDigit = Regex.Match(newStrinf[1], @"\d+").Value;
                        currentsel = int.Parse(lastDigit);
                        return currentsel;
                    }
                    break;
                case "j_":
                    if (newStrinf[2] != null)
                    {
                        lastDigit = Regex.Match(newStrinf[2], @"\d+").Value;
                        currentsel = int.Parse(lastDigit);
                        return currentsel;
                    }
                    break;
                case "se_":
                    if (newStrinf[3] != null)
                    {
                        lastDigit = Regex.Match(newStrinf[3], @"\d+").Value;
                        currentsel = int.Parse(lastDigit);
                        return currentsel;
                    }
                    break;
                case "sh_":
                    if (newStrinf[4] != null)
                    {
                        lastDigit = Regex.Match(newStrinf[4], @"\d+").Value;
                        currentsel = int.Parse(lastDigit);
                        return currentsel;
                    }
                    break;
            }
        }
        // Reached when the file is missing, the slot is null, or the prefix is unknown, and keeps
        // the starting value of 1.
        return currentsel;




    }
}
