/*
 * Runs the avatar dressing screen. It builds lists of gear icons from the shared gear catalogue
 * and the gear asset bundle. Clicking an icon swaps textures and mesh variants on the home avatar
 * and records the choice in the player's stash. The tab handlers call GearClick, which builds the
 * catalogue once through getGearData and fills one container through populateIcons; each icon's
 * callback goes through OnGearIconClick to a per-slot change method. Those methods store an item's
 * ID only when it is free or already owned, but they store the texture constant on every click.
 * Closing reapplies stash textures, saves the profile and destroys the gear screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Shop;
using UnityEngine;
using UnityEngine.UI;
namespace Com.Quavovel.Bowling.Gear
{
    /// <summary>
    /// Requires a GearZone on the same object, which the gzone property fetches. Almost every
    /// method reads its materials, mesh arrays, icon containers and particle effects through that
    /// zone.
    /// </summary>
    [RequireComponent(typeof(GearZone))]
    public class GearManager : MonoBehaviour
    {
        /// <summary>
        /// Static copy of the gender last picked on the gender tab. OnGenderTextureChange writes it
        /// together with typeOfGender, so code that holds no reference to this instance can still
        /// read it.
        /// </summary>
        public static GenderType selectedGender;
        /// <summary>
        /// Icon catalogue that getGearData builds on the first GearClick. Every later tab change
        /// reuses it.
        /// </summary>
        GearInfo info;
        GearZone _gzone;
        /// <summary>
        /// Looks up the GearZone on first access and caches it, so later reads skip GetComponent.
        /// </summary>
        public GearZone gzone { get { if (_gzone == null) { _gzone = GetComponent<GearZone>(); } return _gzone; } }
        /// <summary>
        /// Bundle handle that getTextureOnclick fetches again from AssetBundleManager on each call.
        /// </summary>
        AssetBundle texturebudle;
        /// <summary>
        /// Number of icons that each generated GearIcon object holds in populateIcons. At 1, each
        /// catalogue entry gets its own object.
        /// </summary>
        private int numberOfIconInSet = 1;
        /// <summary>
        /// Chooses the asset source for getTextureOnclick and getGearData: true loads from the gear
        /// asset bundle, false loads from Resources under GearData/.
        /// </summary>
        private bool useAssestBundle = true;
        private string[] customedata = new string[5];
        /// <summary>
        /// Holds the gear bundle that numberOfgears last scanned.
        /// </summary>
        [HideInInspector] public AssetBundle bundle;

        /// <summary>
        /// Gender that the tab handlers branch on. Awake sets it from the stored gender ID, and
        /// OnGenderTextureChange replaces it when a gender icon is clicked.
        /// </summary>
        public GenderType typeOfGender;

        /// <summary>
        /// Zero-based copies of the AvatarTextureController selections, filled once by
        /// AssignCurrent.
        /// </summary>
        [HideInInspector]
        public int currentselectedGender,
            currentSelectedMtop,
            currentselectedMShoes,
            currentselectedMBottom,
            currentselectedMSet;
        /// <summary>
        /// Female counterparts of the fields above. Nothing in this class assigns them.
        /// </summary>
        [HideInInspector]
        public int currentSelectedFtop,
            currentselectedFShoes,
            currentselectedFBottom,
            currentselectedFSet;
        /// <summary>
        /// Points at the last GearManager to run Awake; each new one overwrites it.
        /// </summary>
        public static GearManager _instance;
        /// <summary>
        /// Pending-purchase state. A paid*Selected flag turns true when the player previews an item
        /// that has a price and is not in itemPurchased, and the matching paid*id keeps that item's
        /// ID. Male and female slots of the same kind share one flag. Picking a free or owned item
        /// clears the flag again.
        /// </summary>
        public bool paidTopSelected;
        public bool paidPantSelected;
        public bool paidShoeSelected;
        public int paidTopid;
        public int paidPantid;
        public int paidShoeid;
        /// <summary>
        /// Local positions of the avatar captured in Start and restored in
        /// SetMaleFemalAndLeftRight. Both fields are read from the same home avatar transform.
        /// </summary>
        Vector3 femaleStartpos;
        Vector3 maleStartPos;
        /// <summary>
        /// Awake runs before Start, so GetCurrentSelectedGender needs ClassReferencesData and
        /// DashboardManager to be set up already, and it needs a stored gender ID of at least 1.
        /// resetZone clears the gear screen before any tab is opened.
        /// </summary>
        private void Awake()
        {
            _instance = this;
            gzone.resetZone();
            typeOfGender = GetCurrentSelectedGender();
        }
        /// <summary>
        /// Both avatar slots point at the one home avatar transform from AvatarUIController, so the
        /// two start positions captured here are equal.
        /// </summary>
        void Start()
        {
            gzone.femaleAvatar = AvatarUIController.instance.homeAvatar.transform;
            gzone.maleAvatar = AvatarUIController.instance.homeAvatar.transform;
            femaleStartpos = gzone.femaleAvatar.localPosition;
            maleStartPos = gzone.maleAvatar.localPosition;
        }

        /// <summary>
        /// Each time the component is enabled, the 3D GUI is switched off and the avatar meshes are
        /// matched to the stash. A male avatar gets its shoes, top and bottom meshes set; a female
        /// avatar gets its hair and bottom meshes set.
        /// </summary>
        private void OnEnable()
        {
            AvatarUIController.instance.Off3DGUIFromGear();
            // Any exception in this block is swallowed with nothing logged, and the slot calls
            // after the failing one are skipped.
            try
            {
                // typeOfGender here is the value Awake read from the stash, unless a gender icon
                // was clicked since then.
                if (typeOfGender == GenderType.MALE)
                {
                    SetMaleShoesMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID);
                    SetMaleTshirtMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID);
                    SetMalePantMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID);
                }
                else
                {
                    // Every female hair mesh is hidden and mesh 0 is shown, so only the first hair
                    // variant is visible after enabling.
                    for (int i = 0; i < gzone._fhairMesh.Length; i++)
                    {
                        gzone._fhairMesh[i].SetActive(false);
                        gzone._fhairMesh[0].SetActive(true);
                    }
                    // SetFemalePantMesh catches its own errors, so a bad stored bottom ID only
                    // logs and does not reach the silent catch below.
                    SetFemalePantMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID);
                }
            }
            catch (System.Exception)
            {
            }



        }
        /// <summary>
        /// Chooses between the two male shirt meshes for a 1-based top ID. A catalogue entry of
        /// type Male_Tshirt1 shows mesh 0, any other type shows mesh 1, and an ID past the end of
        /// the list falls back to mesh 0. Example: with 4 tops, ID 6 gives index 5, which is not
        /// below 4, so mesh 0 is shown.
        /// </summary>
        void SetMaleTshirtMesh(int selectedTshirt)
        {
            gzone.SetMeshRefrences();
            try
            {
                Debug.Log("selected tshir" + selectedTshirt + "count " + ClassReferencesData.instance.gearData.maleData.top.Count);
                // Only the upper end is checked. For ID 3 with 4 tops the test is 2 < 4, so the
                // entry at index 2 decides the mesh.
                if (selectedTshirt - 1 < ClassReferencesData.instance.gearData.maleData.top.Count)
                    if (ClassReferencesData.instance.gearData.maleData.top[selectedTshirt - 1].ClothCurrentType == ClothType.Male_Tshirt1)
                    {
                        gzone._tshirtMesh[0].SetActive(true);
                        gzone._tshirtMesh[1].SetActive(false);
                    }
                    else
                    {
                        gzone._tshirtMesh[0].SetActive(false);
                        gzone._tshirtMesh[1].SetActive(true);
                    }
                else
                {
                    gzone._tshirtMesh[0].SetActive(true);
                    gzone._tshirtMesh[1].SetActive(false);
                }
            }
            catch (System.Exception e)
            {
                // An ID of 0 passes the upper check, because -1 is below any count, but indexing
                // at -1 throws. The error is logged here and mesh 0 is shown, the same result as
                // an out-of-range ID.
                Debug.LogError(e.Message);
                gzone._tshirtMesh[0].SetActive(true);
                gzone._tshirtMesh[1].SetActive(false);
            }
        }

        /// <summary>
        /// Uses the same rule as the shirt setter, applied to shoes: Male_Shoes1 shows mesh 0, any
        /// other type shows mesh 1, and an ID past the list end shows mesh 0. Unlike the shirt
        /// setter, a thrown exception is only logged and leaves both meshes as they were.
        /// </summary>
        void SetMaleShoesMesh(int selectedShoes)
        {
            gzone.SetMeshRefrences();
            try
            {
                if (selectedShoes - 1 < ClassReferencesData.instance.gearData.maleData.shoes.Count)
                {
                    if (ClassReferencesData.instance.gearData.maleData.shoes[selectedShoes - 1].ClothCurrentType == ClothType.Male_Shoes1)
                    {
                        gzone._shoeMesh[0].SetActive(true);
                        gzone._shoeMesh[1].SetActive(false);
                    }
                    else
                    {
                        gzone._shoeMesh[0].SetActive(false);
                        gzone._shoeMesh[1].SetActive(true);
                    }
                }
                else
                {
                    gzone._shoeMesh[0].SetActive(true);
                    gzone._shoeMesh[1].SetActive(false);
                }
            }
            catch (System.Exception e)
            { Debug.LogError(e.Message); }
        }
        /// <summary>
        /// Chooses the male bottom mesh. MaleSimple_Jeans shows mesh 0, any other type shows mesh
        /// 1, and an ID past the list end falls back to mesh 0. Errors are logged and leave the
        /// meshes unchanged.
        /// </summary>
        void SetMalePantMesh(int selectedPant)
        {
            // Logs the ID and the catalogue count with nothing between them, so ID 2 with a count
            // of 5 prints as "Count 25".
            Debug.LogError("Count " + selectedPant + ClassReferencesData.instance.gearData.maleData.bottom.Count);
            gzone.SetMeshRefrences();
            try
            {
                if (selectedPant - 1 < ClassReferencesData.instance.gearData.maleData.bottom.Count)
                {
                    if (ClassReferencesData.instance.gearData.maleData.bottom[selectedPant - 1].ClothCurrentType == ClothType.MaleSimple_Jeans)
                    {
                        gzone._pantsMesh[0].SetActive(true);
                        gzone._pantsMesh[1].SetActive(false);
                    }
                    else
                    {
                        gzone._pantsMesh[0].SetActive(false);
                        gzone._pantsMesh[1].SetActive(true);
                    }
                }
                else
                {
                    gzone._pantsMesh[0].SetActive(true);
                    gzone._pantsMesh[1].SetActive(false);
                }
            }
            catch (System.Exception e)
            { Debug.LogError(e.Message); }
        }
        /// <summary>
        /// Three-way female bottom choice: FemaleShort_Jeans shows mesh 0, FemaleSimple_Jeans shows
        /// mesh 1, and any other type shows mesh 2, leaving exactly one of the three active. There
        /// is no bounds check, so an ID outside 1..count throws, gets logged, and leaves the meshes
        /// as they were.
        /// </summary>
        void SetFemalePantMesh(int selectedPant)
        {
            gzone.SetMeshRefrences();
            try
            {
                if (ClassReferencesData.instance.gearData.femaleData.bottom[selectedPant - 1].ClothCurrentType == ClothType.FemaleShort_Jeans)
                {
                    gzone._fpantsMesh[0].SetActive(true);
                    gzone._fpantsMesh[1].SetActive(false);
                    gzone._fpantsMesh[2].SetActive(false);

                }
                else if (ClassReferencesData.instance.gearData.femaleData.bottom[selectedPant - 1].ClothCurrentType == ClothType.FemaleSimple_Jeans)
                {
                    gzone._fpantsMesh[0].SetActive(false);
                    gzone._fpantsMesh[1].SetActive(true);
                    gzone._fpantsMesh[2].SetActive(false);
                }
                else
                {
                    gzone._fpantsMesh[0].SetActive(false);
                    gzone._fpantsMesh[1].SetActive(false);
                    gzone._fpantsMesh[2].SetActive(true);
                }
            }
            catch (System.Exception e)
            { Debug.LogError(e.Message); }
        }

        /// <summary>
        /// Poses the home avatar for the player's stored hand. The left hand enables the left ball,
        /// hides the right one and plays "HomeAvatarLeft"; any other hand value takes the
        /// right-hand path with "HomeAvatarRight". Within each path, the gender from
        /// GetCurrentSelectedGender decides which avatar slot is shown and reset to its start
        /// position, and which animator plays.
        /// </summary>
        void SetMaleFemalAndLeftRight()
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingHand == PlayerStats.HandType.Left)
            {
                if (GetCurrentSelectedGender() == GenderType.FEMALE)
                {
                    gzone.femaleAvatar.SetActive(true);
                    AvatarUIController.instance.avatarPlayerLeftBall.SetActive(true);
                    gzone.femaleAvatar.localPosition = femaleStartpos;
                    gzone.maleAvatar.SetActive(false);
                    AvatarUIController.instance.avatarPlayerRightBall.SetActive(false);
                    AvatarUIController.instance.playerFemaleAnimator.Play("HomeAvatarLeft");
                }
                else
                {
                    gzone.maleAvatar.SetActive(true);
                    AvatarUIController.instance.avatarPlayerLeftBall.SetActive(true);
                    gzone.maleAvatar.localPosition = maleStartPos;
                    gzone.femaleAvatar.SetActive(false);
                    AvatarUIController.instance.avatarPlayerRightBall.SetActive(false);
                    AvatarUIController.instance.playerMaleAnimator.Play("HomeAvatarLeft");
                }
            }
            else
            {
                if (GetCurrentSelectedGender() == GenderType.FEMALE)
                {
                    gzone.femaleAvatar.SetActive(true);
                    AvatarUIController.instance.avatarPlayerRightBall.SetActive(true);
                    gzone.femaleAvatar.localPosition = femaleStartpos;
                    gzone.maleAvatar.SetActive(false);
                    AvatarUIController.instance.avatarPlayerLeftBall.SetActive(false);
                    AvatarUIController.instance.playerFemaleAnimator.Play("HomeAvatarRight");
                }
                else
                {
                    gzone.maleAvatar.SetActive(true);
                    AvatarUIController.instance.avatarPlayerRightBall.SetActive(true);
                    gzone.maleAvatar.localPosition = maleStartPos;
                    gzone.femaleAvatar.SetActive(false);
                    AvatarUIController.instance.avatarPlayerLeftBall.SetActive(false);
                    AvatarUIController.instance.playerMaleAnimator.Play("HomeAvatarRight");
                }
            }
            // Switches the 3D GUI off once the avatar is posed; OnEnable makes the same call.
            AvatarUIController.instance.Off3DGUIFromGear();
        }

        /// <summary>
        /// Copies the AvatarTextureController selections into this manager once, guarded by
        /// onceGeted, and shifts each from 1-based to 0-based: a jersey selection of 4 becomes
        /// currentSelectedMtop 3. The face value goes into currentselectedGender and the hairs
        /// value goes into currentselectedMSet.
        /// </summary>
        void AssignCurrent()
        {
            if (!AvatarTextureController.instance.onceGeted)
            {
                currentSelectedMtop = AvatarTextureController.instance.currentSelectedjersey - 1;
                currentselectedMShoes = AvatarTextureController.instance.currentselectedshoes - 1;
                currentselectedGender = AvatarTextureController.instance.currentselectedface - 1;
                currentselectedMBottom = AvatarTextureController.instance.currentselectedshorts - 1;
                currentselectedMSet = AvatarTextureController.instance.currentselectedhairs - 1;
                AvatarTextureController.instance.onceGeted = true;
            }
        }

        /// <summary>
        /// Counts the asset names in the gear bundle that contain SymbolType, then halves the count
        /// with integer division, so 6 matches return 3 and 7 matches also return 3. If fetching
        /// the bundle or listing its names throws, the message is logged and whatever was counted
        /// is halved, which is 0 when the bundle could not be read at all.
        /// </summary>
        public int numberOfgears(string SymbolType)
        {
            int typecount = 0;
            int numberoffile = 0;
            try
            {
                // Overwrites the public bundle field with the bundle it is about to scan.
                bundle = AssetBundleManager.Instance.getAssetBundle(DashboardManager.Instance.dashboardInfo.AssetBundleData.AllGearsURL);
                string[] texture2Dasset = bundle.GetAllAssetNames();
                foreach (string item in texture2Dasset)
                {
                    // Contains is a case-sensitive substring test. Bundle asset names are usually
                    // lower-case paths, so SymbolType must match that case to be counted.
                    if (item.Contains(SymbolType))
                    {
                        numberoffile++;
                    }
                }
            }
            catch (Exception e) { Debug.Log(e.Message); }
            return numberoffile / 2;
        }

        #region genderClicks
        /// <summary>
        /// Opens the gear screen on the gender tab. GearClick calls resetZone again and, on the
        /// first opening, builds the icon catalogue.
        /// </summary>
        public void ongearOpen()
        {
            gzone.makeGearActive(true);
            gzone.resetZone();
            GearClick(GearItemType.GENDER);
        }
        /// <summary>
        /// Closing by this route first switches the scene cameras back to the home screen, then
        /// runs the same teardown as declining a purchase.
        /// </summary>
        public void onGearClose()
        {
            ClassReferencesUIModel.instance.uIModelScript.ManageCamerasInScene(ScreenName.HomeScreen);
            OnNotPurchaseYesClicked();
        }

        /// <summary>
        /// Tears down the gear screen in this order: show the home screen again, retexture every
        /// slot of both genders from the stash, set the body texture when a gender constant is
        /// stored, save the profile, turn the GUI camera back on, and destroy the gear screen
        /// parent. The stash holds the constant from the last click but the ID only from the last
        /// free or owned pick, and those pairs decide the textures left on the avatar.
        /// </summary>
        public void OnNotPurchaseYesClicked()
        {
            AudioManager.instance.PlayOneShotSound("CloseClip");

            ClassReferencesUIModel.instance.uIModelnewScript.homeScreen.SetActive(true);
            gzone.makeGearActive(false);
            SetMaleTextureOnNotPurchase();
            SetFemaleTextureOnNotPurchase();
            // The body material is left as it is when no gender constant has been stored.
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderConstant))
                gzone.body.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID);

            DashboardManager.Instance.dashboardInfo.save(false);
            AvatarUIController.instance.GUICamera.SetActive(true);
            Destroy(gzone.gearscreenMainParent);
        }

        /// <summary>
        /// Retextures the four male materials from the stash. A slot whose constant is null or
        /// empty is skipped and keeps its current texture. Each loaded texture is also copied into
        /// _EmissionMap and _DetailAlbedoMap, so all three maps of the material show the same
        /// image. Meshes are not touched, unlike SetCurrentSelectedMaleTexture.
        /// </summary>
        void SetMaleTextureOnNotPurchase()
        {
            //male
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopConstant))
            {
                gzone.jersey.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID);
                // The two extra maps reuse the mainTexture just assigned instead of loading the
                // asset again.
                gzone.jersey.SetTexture("_EmissionMap", gzone.jersey.mainTexture);
                gzone.jersey.SetTexture("_DetailAlbedoMap", gzone.jersey.mainTexture);
            }
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomConstant))
            {
                gzone.pants.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID);
                gzone.pants.SetTexture("_EmissionMap", gzone.pants.mainTexture);
                gzone.pants.SetTexture("_DetailAlbedoMap", gzone.pants.mainTexture);
            }
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetConstant))
            {
                gzone.hair.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetID);
                gzone.hair.SetTexture("_EmissionMap", gzone.hair.mainTexture);
                gzone.hair.SetTexture("_DetailAlbedoMap", gzone.hair.mainTexture);
            }
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesConstant))
            {
                gzone.shoes.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID);
                gzone.shoes.SetTexture("_EmissionMap", gzone.shoes.mainTexture);
                gzone.shoes.SetTexture("_DetailAlbedoMap", gzone.shoes.mainTexture);
            }
        }

        /// <summary>
        /// Female counterpart of SetMaleTextureOnNotPurchase for the fjersey, fpants, fhair and
        /// fshoes materials. It uses the same empty-constant skip and the same three texture maps.
        /// The female branch of OnGenderTextureChange also calls it at its end.
        /// </summary>
        void SetFemaleTextureOnNotPurchase()
        {
            //female
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopConstant))
            {
                gzone.fjersey.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID);
                gzone.fjersey.SetTexture("_EmissionMap", gzone.fjersey.mainTexture);
                gzone.fjersey.SetTexture("_DetailAlbedoMap", gzone.fjersey.mainTexture);
            }
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomConstant))
            {
                gzone.fpants.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID);
                gzone.fpants.SetTexture("_EmissionMap", gzone.fpants.mainTexture);
                gzone.fpants.SetTexture("_DetailAlbedoMap", gzone.fpants.mainTexture);
            }
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleSetConstant))
            {
                gzone.fhair.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleSetConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleSetID);
                gzone.fhair.SetTexture("_EmissionMap", gzone.fhair.mainTexture);
                gzone.fhair.SetTexture("_DetailAlbedoMap", gzone.fhair.mainTexture);
            }
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesConstant))
            {
                gzone.fshoes.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesID);
                gzone.fshoes.SetTexture("_EmissionMap", gzone.fshoes.mainTexture);
                gzone.fshoes.SetTexture("_DetailAlbedoMap", gzone.fshoes.mainTexture);
            }
        }

        /// <summary>
        /// Works like SetMaleTextureOnNotPurchase, but after retexturing the top, bottom and shoes
        /// it also picks their mesh variants from the stored IDs; hair gets a texture only.
        /// OnGenderTextureChange uses it when the male avatar is chosen.
        /// </summary>
        void SetCurrentSelectedMaleTexture()
        {
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopConstant))
            {
                gzone.jersey.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID);
                gzone.jersey.SetTexture("_EmissionMap", gzone.jersey.mainTexture);
                gzone.jersey.SetTexture("_DetailAlbedoMap", gzone.jersey.mainTexture);
                SetMaleTshirtMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID);
            }
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomConstant))
            {
                gzone.pants.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID);
                gzone.pants.SetTexture("_EmissionMap", gzone.pants.mainTexture);
                gzone.pants.SetTexture("_DetailAlbedoMap", gzone.pants.mainTexture);
                SetMalePantMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID);
            }
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetConstant))
            {
                gzone.hair.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetID);
                gzone.hair.SetTexture("_EmissionMap", gzone.hair.mainTexture);
                gzone.hair.SetTexture("_DetailAlbedoMap", gzone.hair.mainTexture);
            }
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesConstant))
            {
                gzone.shoes.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID);
                gzone.shoes.SetTexture("_EmissionMap", gzone.shoes.mainTexture);
                gzone.shoes.SetTexture("_DetailAlbedoMap", gzone.shoes.mainTexture);
                SetMaleShoesMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID);
            }
        }

        /// <summary>
        /// Retextures the four female materials from the stash without touching any mesh. The
        /// female branch of OnGenderTextureChange sets the hair and bottom meshes itself.
        /// </summary>
        void SetCurrentSelectedFemaleTexture()
        {
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopConstant))
            {
                gzone.fjersey.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID);
                gzone.fjersey.SetTexture("_EmissionMap", gzone.fjersey.mainTexture);
                gzone.fjersey.SetTexture("_DetailAlbedoMap", gzone.fjersey.mainTexture);
            }
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomConstant))
            {
                gzone.fpants.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID);
                gzone.fpants.SetTexture("_EmissionMap", gzone.fpants.mainTexture);
                gzone.fpants.SetTexture("_DetailAlbedoMap", gzone.fpants.mainTexture);
            }
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleSetConstant))
            {
                gzone.fhair.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleSetConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleSetID);
                gzone.fhair.SetTexture("_EmissionMap", gzone.fhair.mainTexture);
                gzone.fhair.SetTexture("_DetailAlbedoMap", gzone.fhair.mainTexture);
            }
            if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesConstant))
            {
                gzone.fshoes.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesID);
                gzone.fshoes.SetTexture("_EmissionMap", gzone.fshoes.mainTexture);
                gzone.fshoes.SetTexture("_DetailAlbedoMap", gzone.fshoes.mainTexture);
            }
        }

        int onMtopCurrentSelected;
        int onMtopLastSelected;
        /// <summary>
        /// Opens the top tab for the current gender and rebuilds its icons, then reapplies the
        /// stored shoes and bottom. The other slots therefore show their stored IDs, which change
        /// only for free or owned items. The female branch retextures the shoes without a mesh call
        /// and sets the bottom mesh; the male branch sets both meshes.
        /// </summary>
        public void OnClickJersey()
        {
            if (typeOfGender == GenderType.FEMALE)
            {
                gzone.activeBtn(GearItemType.FETOP);
                GearClick(GearItemType.FETOP);
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesConstant))
                {
                    gzone.fshoes.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesID);
                    gzone.fshoes.SetTexture("_EmissionMap", gzone.fshoes.mainTexture);
                    gzone.fshoes.SetTexture("_DetailAlbedoMap", gzone.fshoes.mainTexture);
                }
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomConstant))
                {
                    gzone.fpants.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID);
                    gzone.fpants.SetTexture("_EmissionMap", gzone.fpants.mainTexture);
                    gzone.fpants.SetTexture("_DetailAlbedoMap", gzone.fpants.mainTexture);
                    SetFemalePantMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID);
                }
            }
            else
            {
                gzone.activeBtn(GearItemType.MTOP);
                GearClick(GearItemType.MTOP);
                // Shoes are reapplied before the bottom; each slot uses its own material and mesh
                // array, so the order does not affect the result.
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesConstant))
                {
                    gzone.shoes.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID);
                    gzone.shoes.SetTexture("_EmissionMap", gzone.shoes.mainTexture);
                    gzone.shoes.SetTexture("_DetailAlbedoMap", gzone.shoes.mainTexture);
                    SetMaleShoesMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID);
                }
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomConstant))
                {
                    gzone.pants.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID);
                    gzone.pants.SetTexture("_EmissionMap", gzone.pants.mainTexture);
                    gzone.pants.SetTexture("_DetailAlbedoMap", gzone.pants.mainTexture);
                    SetMalePantMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID);
                }
            }

            AudioManager.instance.PlayOneShotSound("ButtonClick");
        }
        /// <summary>
        /// Bottom tab: after the icon list is rebuilt, the stored top and shoes are reapplied. The
        /// female branch sets no shoe mesh here.
        /// </summary>
        public void OnClickShort()
        {
            if (typeOfGender == GenderType.FEMALE)
            {
                gzone.activeBtn(GearItemType.FEBOTTOM);
                GearClick(GearItemType.FEBOTTOM);
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopConstant))
                {
                    gzone.fjersey.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID);
                    gzone.fjersey.SetTexture("_EmissionMap", gzone.fjersey.mainTexture);
                    gzone.fjersey.SetTexture("_DetailAlbedoMap", gzone.fjersey.mainTexture);
                    // This lookup has no bounds check or catch, so the stored female top ID must
                    // lie between 1 and the female top count. Only FemaleSimple_Tshirt turns shirt
                    // mesh 0 on; this class only ever turns that mesh on.
                    if (ClassReferencesData.instance.gearData.femaleData.top[DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID - 1].ClothCurrentType == ClothType.FemaleSimple_Tshirt)
                    {
                        gzone._ftshirtMesh[0].SetActive(true);
                    }

                }
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesConstant))
                {
                    gzone.fshoes.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesID);
                    gzone.fshoes.SetTexture("_EmissionMap", gzone.fshoes.mainTexture);
                    gzone.fshoes.SetTexture("_DetailAlbedoMap", gzone.fshoes.mainTexture);
                }
            }
            else
            {
                gzone.activeBtn(GearItemType.MBOTTOM);
                GearClick(GearItemType.MBOTTOM);
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopConstant))
                {
                    gzone.jersey.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID);
                    gzone.jersey.SetTexture("_EmissionMap", gzone.jersey.mainTexture);
                    gzone.jersey.SetTexture("_DetailAlbedoMap", gzone.jersey.mainTexture);
                    // The male top mesh goes through SetMaleTshirtMesh, which catches a bad ID and
                    // falls back to mesh 0.
                    SetMaleTshirtMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID);

                }
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesConstant))
                {
                    gzone.shoes.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID);
                    gzone.shoes.SetTexture("_EmissionMap", gzone.shoes.mainTexture);
                    gzone.shoes.SetTexture("_DetailAlbedoMap", gzone.shoes.mainTexture);
                    SetMaleShoesMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID);
                }
            }

            AudioManager.instance.PlayOneShotSound("ButtonClick");
        }
        /// <summary>
        /// Shoes tab: reapplies the stored bottom and top for the current gender. The female top
        /// lookup has the same bounds requirement as in OnClickShort. Male top and bottom meshes go
        /// through the setters that catch errors.
        /// </summary>
        public void OnClickShoes()
        {
            if (typeOfGender == GenderType.FEMALE)
            {
                gzone.activeBtn(GearItemType.FESHOES);
                GearClick(GearItemType.FESHOES);
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomConstant))
                {
                    gzone.fpants.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID);
                    gzone.fpants.SetTexture("_EmissionMap", gzone.fpants.mainTexture);
                    gzone.fpants.SetTexture("_DetailAlbedoMap", gzone.fpants.mainTexture);
                    SetFemalePantMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID);
                }
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopConstant))
                {
                    gzone.fjersey.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID);
                    gzone.fjersey.SetTexture("_EmissionMap", gzone.fjersey.mainTexture);
                    gzone.fjersey.SetTexture("_DetailAlbedoMap", gzone.fjersey.mainTexture);
                    if (ClassReferencesData.instance.gearData.femaleData.top[DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID - 1].ClothCurrentType == ClothType.FemaleSimple_Tshirt)
                    {
                        gzone._ftshirtMesh[0].SetActive(true);
                    }
                }
            }
            else
            {
                gzone.activeBtn(GearItemType.MSHOES);
                GearClick(GearItemType.MSHOES);
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomConstant))
                {
                    gzone.pants.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID);
                    gzone.pants.SetTexture("_EmissionMap", gzone.pants.mainTexture);
                    gzone.pants.SetTexture("_DetailAlbedoMap", gzone.pants.mainTexture);
                    SetMalePantMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID);
                }
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopConstant))
                {
                    gzone.jersey.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID);
                    gzone.jersey.SetTexture("_EmissionMap", gzone.jersey.mainTexture);
                    gzone.jersey.SetTexture("_DetailAlbedoMap", gzone.jersey.mainTexture);
                    SetMaleTshirtMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID);
                }
            }

            AudioManager.instance.PlayOneShotSound("ButtonClick");
        }
        /// <summary>
        /// The hair tab only switches the button and the icon list; no other slot is reapplied.
        /// </summary>
        public void OnClickhairs()
        {
            if (typeOfGender == GenderType.FEMALE)
            {
                gzone.activeBtn(GearItemType.FESET);
                GearClick(GearItemType.FESET);
            }
            else
            {
                gzone.activeBtn(GearItemType.MSET);
                GearClick(GearItemType.MSET);
            }

            AudioManager.instance.PlayOneShotSound("ButtonClick");
        }
        /// <summary>
        /// Gender tab: the icon list is rebuilt first, then the top, bottom and shoes of the
        /// current gender are reapplied from the stash. GearClick does not change typeOfGender, so
        /// the branch follows the gender last set by Awake or by a gender icon click.
        /// </summary>
        public void OnClickFace()
        {
            gzone.activeBtn(GearItemType.GENDER);
            GearClick(GearItemType.GENDER);
            if (typeOfGender == GenderType.FEMALE)
            {
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopConstant))
                {
                    gzone.fjersey.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID);
                    gzone.fjersey.SetTexture("_EmissionMap", gzone.fjersey.mainTexture);
                    gzone.fjersey.SetTexture("_DetailAlbedoMap", gzone.fjersey.mainTexture);
                    // Same unguarded female top lookup as in OnClickShort: the stored ID must lie
                    // between 1 and the top count.
                    if (ClassReferencesData.instance.gearData.femaleData.top[DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID - 1].ClothCurrentType == ClothType.FemaleSimple_Tshirt)
                    {
                        gzone._ftshirtMesh[0].SetActive(true);
                    }

                }
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomConstant))
                {
                    gzone.fpants.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID);
                    gzone.fpants.SetTexture("_EmissionMap", gzone.fpants.mainTexture);
                    gzone.fpants.SetTexture("_DetailAlbedoMap", gzone.fpants.mainTexture);
                    SetFemalePantMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID);
                }
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesConstant))
                {
                    gzone.fshoes.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesID);
                    gzone.fshoes.SetTexture("_EmissionMap", gzone.fshoes.mainTexture);
                    gzone.fshoes.SetTexture("_DetailAlbedoMap", gzone.fshoes.mainTexture);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopConstant))
                {
                    gzone.jersey.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID);
                    gzone.jersey.SetTexture("_EmissionMap", gzone.jersey.mainTexture);
                    gzone.jersey.SetTexture("_DetailAlbedoMap", gzone.jersey.mainTexture);
                    SetMaleTshirtMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID);
                }
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomConstant))
                {
                    gzone.pants.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID);
                    gzone.pants.SetTexture("_EmissionMap", gzone.pants.mainTexture);
                    gzone.pants.SetTexture("_DetailAlbedoMap", gzone.pants.mainTexture);
                    SetMalePantMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID);
                }
                if (!string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesConstant))
                {
                    gzone.shoes.mainTexture = getTextureOnclick(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesConstant, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID);
                    gzone.shoes.SetTexture("_EmissionMap", gzone.shoes.mainTexture);
                    gzone.shoes.SetTexture("_DetailAlbedoMap", gzone.shoes.mainTexture);
                    SetMaleShoesMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID);

                }
            }
            AudioManager.instance.PlayOneShotSound("ButtonClick");
        }


        /// <summary>
        /// Shared tab switch. It clears the zone, builds the icon catalogue on the first call only,
        /// then highlights the tab and fills that tab's container from the matching catalogue list.
        /// Because the catalogue is cached, the set pieces that getGearData adds reflect purchases
        /// as they stood at that first call. A type outside the nine handled cases only resets the
        /// zone.
        /// </summary>
        public void GearClick(GearItemType type)
        {
            gzone.resetZone();
            // firsttime starts false and this class sets it only to true, so getGearData runs once
            // per component instance.
            if (!firsttime)
            {
                info = getGearData();

                firsttime = true;
            }
            switch (type)
            {

                case GearItemType.MTOP:
                    gzone.activeBtn(GearItemType.MTOP);
                    populateIcons(info.maleTop, GearItemType.MTOP, gzone.maletopIconContainer);
                    break;
                case GearItemType.MSHOES:
                    gzone.activeBtn(GearItemType.MSHOES);
                    populateIcons(info.maleShoes, GearItemType.MSHOES, gzone.maleshoesIconContainer);
                    break;
                case GearItemType.MBOTTOM:
                    gzone.activeBtn(GearItemType.MBOTTOM);
                    populateIcons(info.maleBottom, GearItemType.MBOTTOM, gzone.malebottomIconContainer);
                    break;
                case GearItemType.MSET:
                    gzone.activeBtn(GearItemType.MSET);
                    populateIcons(info.maleSet, GearItemType.MSET, gzone.maleSetIconContainer);
                    break;
                case GearItemType.GENDER:
                    gzone.activeBtn(GearItemType.GENDER);
                    populateIcons(info.gender, GearItemType.GENDER, gzone.genderIconContainer);
                    break;

                case GearItemType.FETOP:
                    gzone.activeBtn(GearItemType.FETOP);
                    populateIcons(info.femaleTop, GearItemType.FETOP, gzone.femaletopIconContainer);
                    break;
                case GearItemType.FESHOES:
                    gzone.activeBtn(GearItemType.FESHOES);
                    populateIcons(info.femaleShoes, GearItemType.FESHOES, gzone.femaleshoesIconContainer);
                    break;
                case GearItemType.FEBOTTOM:
                    gzone.activeBtn(GearItemType.FEBOTTOM);
                    populateIcons(info.femaleBottom, GearItemType.FEBOTTOM, gzone.femalebottomIconContainer);
                    break;
                case GearItemType.FESET:
                    gzone.activeBtn(GearItemType.FESET);
                    populateIcons(info.femaleSet, GearItemType.FESET, gzone.femaleSetIconContainer);
                    break;
            }
        }

        /// <summary>
        /// Loads a gear texture named constant + "t" + ID, so ("ha_", 2) asks for "ha_t2". It reads
        /// from the gear bundle or from Resources/GearData. An exception, such as a missing bundle,
        /// is logged and null is returned. A missing asset name is not an exception and also yields
        /// null.
        /// </summary>
        public Texture getTextureOnclick(string constanttype, int currentSprite)
        {
            Texture forreturn = null;
            try
            {
                if (useAssestBundle)
                {
                    // The bundle is fetched again on every call, using AllGearsURL from the
                    // dashboard data.
                    texturebudle = AssetBundleManager.Instance.getAssetBundle(DashboardManager.Instance.dashboardInfo.AssetBundleData.AllGearsURL);
                    forreturn = texturebudle.LoadAsset<Texture>(constanttype + "t" + (currentSprite.ToString()));
                }
                else
                {
                    // Resources.Load returns null for an unknown path, and the as-cast turns a
                    // non-texture asset into null too.
                    forreturn = Resources.Load("GearData/" + constanttype + "t" + (currentSprite.ToString())) as Texture;
                }
            }
            catch (Exception)
            {
                Debug.LogError("Assest budle  ");
            }
            return forreturn;
        }

        /// <summary>
        /// Handles a male top icon click. The texture is previewed right away on all three maps,
        /// with each map loaded separately. The item counts as settled if it is free (amount 0 or
        /// less) or if its key is in itemPurchased; the key is the constant followed by the ID, so
        /// for ID 2 it is the constant then "2". A settled item's ID is stored and the pending flag
        /// is cleared. Otherwise the ID is kept only in paidTopid. The constant is stored either
        /// way.
        /// </summary>
        void OnMTopTextureChange(int id, string current, int amount)
        {
            gzone.jersey.mainTexture = getTextureOnclick(current, id);
            gzone.jersey.SetTexture("_EmissionMap", getTextureOnclick(current, id));
            gzone.jersey.SetTexture("_DetailAlbedoMap", getTextureOnclick(current, id));

            // The || short-circuits, so a free item is accepted without searching itemPurchased.
            if (amount <= 0 || DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Contains(current + id.ToString()))
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID = id;
                paidTopSelected = false;
                AudioManager.instance.PlayOneShotSound("shop_inspect");
            }
            else
            {
                paidTopSelected = true;
                paidTopid = id;
                AudioManager.instance.PlayOneShotSound("ButtonClick");
            }

            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopConstant = current;

            // The mesh follows the clicked ID, not the stored one, so an unpaid preview shows its
            // own shirt shape.
            SetMaleTshirtMesh(id);
            // Plays the change effect and then its first child's effect. The child is fetched at
            // index 0, so the effect object needs at least one child with a ParticleSystem.
            gzone.tshirtparticleChange.Play();
            gzone.tshirtparticleChange.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
        }
        /// <summary>
        /// Female top click, with the same free-or-owned rule as the male one and the same shared
        /// paid-top flags. The catalogue entry at ID minus one is read without a bounds check. Only
        /// FemaleSimple_Tshirt turns shirt mesh 0 on, and this method never turns it off.
        /// </summary>
        void OnFTopTextureChange(int id, string current, int amount)
        {
            gzone.fjersey.mainTexture = getTextureOnclick(current, id);
            gzone.fjersey.SetTexture("_EmissionMap", getTextureOnclick(current, id));
            gzone.fjersey.SetTexture("_DetailAlbedoMap", getTextureOnclick(current, id));

            // The constant is written before the ownership test, so it changes even for an unpaid
            // preview.
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopConstant = current;

            if (amount <= 0 || DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Contains(current + id.ToString()))
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleTopID = id;
                paidTopSelected = false;
                AudioManager.instance.PlayOneShotSound("shop_inspect");
            }
            else
            {
                paidTopSelected = true;
                paidTopid = id;
                AudioManager.instance.PlayOneShotSound("ButtonClick");
            }
            if (ClassReferencesData.instance.gearData.femaleData.top[id - 1].ClothCurrentType == ClothType.FemaleSimple_Tshirt)
            {
                gzone._ftshirtMesh[0].SetActive(true);
            }
            gzone.tshirtparticleChange.Play();
            gzone.tshirtparticleChange.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
        }

        /// <summary>
        /// Male bottom click: preview, free-or-owned rule with the paid-pant flags, then the mesh
        /// choice and effect. MaleSimple_Jeans shows mesh 0 with the pants effect, any other type
        /// shows mesh 1 with the shorts effect, and an ID past the list end falls back to mesh 0
        /// with the pants effect. The lookup has no catch, so the ID must be at least 1; with ID 0,
        /// index -1 throws before the constant is stored.
        /// </summary>
        void OnMBottomTextureChange(int id, string current, int amount)
        {
            gzone.pants.mainTexture = getTextureOnclick(current, id);
            gzone.pants.SetTexture("_EmissionMap", getTextureOnclick(current, id));
            gzone.pants.SetTexture("_DetailAlbedoMap", getTextureOnclick(current, id));


            if (amount <= 0 || DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Contains(current + id.ToString()))
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID = id;
                paidPantSelected = false;
                AudioManager.instance.PlayOneShotSound("shop_inspect");
            }
            else
            {
                paidPantSelected = true;
                paidPantid = id;
                AudioManager.instance.PlayOneShotSound("ButtonClick");
            }

            if (id - 1 < ClassReferencesData.instance.gearData.maleData.bottom.Count)
                if (ClassReferencesData.instance.gearData.maleData.bottom[id - 1].ClothCurrentType == ClothType.MaleSimple_Jeans)
                {
                    gzone._pantsMesh[0].SetActive(true);
                    gzone._pantsMesh[1].SetActive(false);
                    gzone.pantParticleChange.Play();
                    gzone.pantParticleChange.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
                }
                else
                {
                    gzone._pantsMesh[0].SetActive(false);
                    gzone._pantsMesh[1].SetActive(true);
                    gzone.shortsParticleChange.Play();
                    gzone.shortsParticleChange.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
                }
            else
            {
                gzone._pantsMesh[0].SetActive(true);
                gzone._pantsMesh[1].SetActive(false);
                gzone.pantParticleChange.Play();
                gzone.pantParticleChange.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            }

            // Stored last, so it is written only after the mesh step has finished without
            // throwing.
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomConstant = current;
        }
        /// <summary>
        /// Female bottom click: free-or-owned rule with the paid-pant flags, then one of three
        /// meshes. FemaleShort_Jeans and the fallback type both play the shorts effect;
        /// FemaleSimple_Jeans plays the pants effect. The constant is stored before the unguarded
        /// lookup, so it is kept even if that lookup throws.
        /// </summary>
        void OnFBottomTextureChange(int id, string current, int amount)
        {
            Debug.Log("ID=" + id);
            gzone.fpants.mainTexture = getTextureOnclick(current, id);
            gzone.fpants.SetTexture("_EmissionMap", getTextureOnclick(current, id));
            gzone.fpants.SetTexture("_DetailAlbedoMap", getTextureOnclick(current, id));

            if (amount <= 0 || DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Contains(current + id.ToString()))
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID = id;
                paidPantSelected = false;
                AudioManager.instance.PlayOneShotSound("shop_inspect");
            }
            else
            {
                paidPantSelected = true;
                paidPantid = id;
                AudioManager.instance.PlayOneShotSound("ButtonClick");
            }

            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomConstant = current;

            // The ID must lie between 1 and the female bottom count, because nothing here catches
            // an out-of-range index.
            if (ClassReferencesData.instance.gearData.femaleData.bottom[id - 1].ClothCurrentType == ClothType.FemaleShort_Jeans)
            {
                gzone._fpantsMesh[0].SetActive(true);
                gzone._fpantsMesh[1].SetActive(false);
                gzone._fpantsMesh[2].SetActive(false);
                gzone.fshortsParticleChange.Play();
                gzone.fshortsParticleChange.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            }
            else if (ClassReferencesData.instance.gearData.femaleData.bottom[id - 1].ClothCurrentType == ClothType.FemaleSimple_Jeans)
            {
                gzone._fpantsMesh[0].SetActive(false);
                gzone._fpantsMesh[1].SetActive(true);
                gzone._fpantsMesh[2].SetActive(false);
                gzone.fpantParticleChange.Play();
                gzone.fpantParticleChange.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            }
            else
            {
                gzone._fpantsMesh[0].SetActive(false);
                gzone._fpantsMesh[1].SetActive(false);
                gzone._fpantsMesh[2].SetActive(true);
                gzone.fshortsParticleChange.Play();
                gzone.fshortsParticleChange.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            }
        }
        /// <summary>
        /// Male shoes click: preview, free-or-owned rule with the paid-shoe flags, then
        /// SetMaleShoesMesh with the clicked ID. That setter catches a bad ID, so the constant and
        /// the effect still follow.
        /// </summary>
        void OnMShoesTextureChange(int id, string current, int amount)
        {
            Debug.Log("ID=" + id + current);
            gzone.shoes.mainTexture = getTextureOnclick(current, id);
            gzone.shoes.SetTexture("_EmissionMap", getTextureOnclick(current, id));
            gzone.shoes.SetTexture("_DetailAlbedoMap", getTextureOnclick(current, id));

            if (amount <= 0 || DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Contains(current + id.ToString()))
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID = id;
                paidShoeSelected = false;
                AudioManager.instance.PlayOneShotSound("shop_inspect");
            }
            else
            {
                paidShoeSelected = true;
                paidShoeid = id;
                AudioManager.instance.PlayOneShotSound("ButtonClick");
            }

            SetMaleShoesMesh(id);
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesConstant = current;
            // The female shoes click plays the same shoes effect.
            gzone.shoesPartilceChange.Play();
            gzone.shoesPartilceChange.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
        }

        /// <summary>
        /// Female shoes click with the same purchase rule and paid-shoe flags. The only mesh change
        /// is shoe mesh 0, shown for Female_Shoes1 and hidden otherwise, using an unguarded lookup
        /// at ID minus one.
        /// </summary>
        void OnFShoesTextureChange(int id, string current, int amount)
        {
            Debug.Log("ID=" + id + current);
            gzone.fshoes.mainTexture = getTextureOnclick(current, id);
            gzone.fshoes.SetTexture("_EmissionMap", getTextureOnclick(current, id));
            gzone.fshoes.SetTexture("_DetailAlbedoMap", getTextureOnclick(current, id));

            if (amount <= 0 || DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Contains(current + id.ToString()))
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesID = id;
                paidShoeSelected = false;
                AudioManager.instance.PlayOneShotSound("shop_inspect");
            }
            else
            {
                paidShoeSelected = true;
                paidShoeid = id;
                AudioManager.instance.PlayOneShotSound("ButtonClick");
            }

            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleShoesConstant = current;

            if (ClassReferencesData.instance.gearData.femaleData.shoes[id - 1].ClothCurrentType == ClothType.Female_Shoes1)
                gzone._fshoeMesh[0].SetActive(true);
            else
                gzone._fshoeMesh[0].SetActive(false);
            gzone.shoesPartilceChange.Play();
            gzone.shoesPartilceChange.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
        }

        /// <summary>
        /// Male hair click: the texture is previewed and the ID is stored only when the item is
        /// free or owned. No paid flag is set, so a priced hair never becomes pending. The constant
        /// is stored either way.
        /// </summary>
        void OnMSetTextureChange(int id, string current, int amount)
        {
            gzone.hair.mainTexture = getTextureOnclick(current, id);
            gzone.hair.SetTexture("_EmissionMap", gzone.hair.mainTexture);
            gzone.hair.SetTexture("_DetailAlbedoMap", gzone.hair.mainTexture);
            if (amount <= 0 || DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Contains(current + id.ToString()))
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetID = id;
            }

            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleSetConstant = current;

            var info = current.Split(new string[] { "_" }, StringSplitOptions.None);
            AudioManager.instance.PlayOneShotSound("ButtonClick");
        }
        /// <summary>
        /// Female hair click with the same rule as the male one: the ID is stored only if owned or
        /// free, and the constant always. There is no paid flag, no sound and no particle effect.
        /// </summary>
        void OnFSetTextureChange(int id, string current, int amount)
        {
            Debug.Log("ID=" + id + current);
            gzone.fhair.mainTexture = getTextureOnclick(current, id);
            gzone.fhair.SetTexture("_EmissionMap", gzone.hair.mainTexture);
            gzone.fhair.SetTexture("_DetailAlbedoMap", gzone.hair.mainTexture);

            // The test runs in the opposite order to the other slots: itemPurchased is searched
            // first and the amount is checked only when the key is absent.
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Contains(current + id.ToString()) || amount <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleSetID = id;
            }

            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleSetConstant = current;




        }

        /// <summary>
        /// Gender click. The stored gender ID changes only when the character is free or owned, but
        /// everything after that uses the clicked ID. parentCharacter[id - 1] decides the gender
        /// and sets typeOfGender and the static selectedGender, and the body and hair textures are
        /// loaded for that ID. The home avatar is re-enabled and rebound, and the chosen gender's
        /// outfit is reapplied from the stash. Finally the gender constant is stored, the gameplay
        /// avatar reference is refreshed and the notifier is checked.
        /// </summary>
        void OnGenderTextureChange(int id, string textureID, int amount)
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Contains(textureID + id.ToString()) || amount <= 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID = id;
                Debug.Log("ID=" + id);
            }
            // OnHomeScreenEnable runs before homeAvatar is read; the zone's avatar slots and mesh
            // references are refreshed after it.
            AvatarUIController.instance.OnHomeScreenEnable();
            gzone.femaleAvatar = AvatarUIController.instance.homeAvatar.transform;
            gzone.maleAvatar = AvatarUIController.instance.homeAvatar.transform;

            gzone.SetMeshRefrences();
            // Uses the clicked ID, so an unowned character still switches the avatar's gender for
            // the preview.
            if (ClassReferencesData.instance.gearData.parentCharacter[id - 1].genderType == GenderType.FEMALE)
            {
                typeOfGender = GenderType.FEMALE;
                selectedGender = GenderType.FEMALE;
                SetCurrentSelectedFemaleTexture();
                // Chooses the hair mesh by character: ID 5 shows mesh 1, ID 6 shows mesh 2, and
                // any other ID shows mesh 0. Each pass hides mesh i and shows the chosen one, so
                // when the loop ends only the chosen mesh is on.
                for (int i = 0; i < gzone._fhairMesh.Length; i++)
                {
                    gzone._fhairMesh[i].SetActive(false);
                    if (id == 5)
                    {
                        gzone._fhairMesh[1].SetActive(true);
                    }
                    else if (id == 6)
                    {
                        gzone._fhairMesh[2].SetActive(true);
                    }
                    else
                    {
                        gzone._fhairMesh[0].SetActive(true);
                    }
                }
                // The bottom mesh comes from the stored female bottom ID, not from the clicked
                // character.
                SetFemalePantMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedFemaleBottomID);
                gzone.fbody.mainTexture = getTextureOnclick(textureID, id);
                // The hair texture uses the "ha_" constant with the character ID, so ID 3 loads
                // "ha_t3".
                gzone.fhair.mainTexture = getTextureOnclick("ha_", id);
                gzone.fhair.SetTexture("_EmissionMap", gzone.fhair.mainTexture);
                gzone.fhair.SetTexture("_DetailAlbedoMap", gzone.fhair.mainTexture);
                // Reapplies the stashed female textures after the body and hair, the same textures
                // SetCurrentSelectedFemaleTexture applied at the start of this branch.
                SetFemaleTextureOnNotPurchase();
            }

            else
            {
                typeOfGender = GenderType.MALE;
                selectedGender = GenderType.MALE;
                SetCurrentSelectedMaleTexture();
                // The male hair mesh is indexed by ID minus one, so _hairMesh needs an entry for
                // every male character ID. As in the female loop, only that mesh stays active.
                for (int i = 0; i < gzone._hairMesh.Length; i++)
                {
                    gzone._hairMesh[i].SetActive(false);
                    gzone._hairMesh[id - 1].SetActive(true);
                }
                gzone.body.mainTexture = getTextureOnclick(textureID, id);
                // The top, bottom and shoe meshes are set here even when their stash constants are
                // empty, a case SetCurrentSelectedMaleTexture skips.
                SetMaleShoesMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleShoesID);
                SetMaleTshirtMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleTopID);
                SetMalePantMesh(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedMaleBottomID);
            }

            // In both branches, the male hair material gets the "ha_" texture for the clicked ID.
            gzone.hair.mainTexture = getTextureOnclick("ha_", id);
            gzone.hair.SetTexture("_EmissionMap", gzone.hair.mainTexture);
            gzone.hair.SetTexture("_DetailAlbedoMap", gzone.hair.mainTexture);


            // The gender constant is stored whether or not the ID was accepted above.
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderConstant = textureID;
            // Refreshes the gameplay avatar reference after the stash holds the new gender
            // constant.
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.SetAvatarGenderReference();

            gzone.CheckNotifier();

            AudioManager.instance.PlayOneShotSound("shop_inspect");
        }

        /// <summary>
        /// Looks up the stored 1-based gender ID in parentCharacter. FEMALE gives FEMALE and every
        /// other type gives MALE. An ID of 0 or one past the array end throws, since nothing here
        /// catches it.
        /// </summary>
        public GenderType GetCurrentSelectedGender()
        {
            if (ClassReferencesData.instance.gearData.parentCharacter[DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.selectedGenderID - 1].genderType == GenderType.FEMALE)
            {
                return GenderType.FEMALE;
            }
            else
                return GenderType.MALE;
        }

        /// <summary>
        /// Holds the GearIcon object populateIcons generated most recently.
        /// </summary>
        GameObject g;
        /// <summary>
        /// Clears the container, then creates ceil(count / numberOfIconInSet) GearIcon objects and
        /// fills each with up to numberOfIconInSet icons. With the set size of 1, 7 entries make 7
        /// objects; a set size of 3 would make 3 objects holding 3, 3 and 1 icons. Each icon's
        /// click callback goes to OnGearIconClick with the slot type and that icon's IconZone.
        /// </summary>
        void populateIcons(IList<GearInfo.Icon> info, GearItemType type, Transform parent)
        {
            parent.DestroyChilds();
            var count = info.Count;
            // Divides as floats before rounding up; integer division would drop the last partial
            // group, so 7 / 3 would give 2 instead of 3.
            var trueIconGroup = Mathf.CeilToInt((float)count / numberOfIconInSet);
            for (int i = 0; i < trueIconGroup; i++)
            {
                if (type == GearItemType.MSET || type == GearItemType.FESET)
                {
                    g = ObjectGenerator.GenerateUI("UI/GearIcon");
                }
                else
                {
                    g = ObjectGenerator.GenerateUI("UI/GearIcon");
                }
                // SetParent keeps the world position by default, which can change the local scale
                // under a scaled UI, so the scale is reset to 1 right after.
                g.transform.SetParent(parent);
                g.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);

                // Group i covers catalogue indices from i * numberOfIconInSet up to, but not
                // including, limit. limit is clamped to count so the last group stops at the list
                // end.
                var limit = (i + 1) * numberOfIconInSet;
                if (limit >= count)
                    limit = count;

                // Slot index inside this GearIcon, restarting at 0 for every group. The prefab
                // needs at least numberOfIconInSet entries in iconsset.
                var index = 0;

                var gearSetZone = g.GetComponent<GearSetZone>();
                for (int j = numberOfIconInSet * i; j < limit; j++)
                {
                    // Turns on the prefab slot being filled. Slots beyond the group's item count
                    // keep whatever state the prefab gives them.
                    gearSetZone.iconsset[index].SetActive(true);

                    var cz = gearSetZone.iconsset[index].GetComponent<IconZone>();

                    // These copies are declared inside the loop, so each callback captures its own
                    // type and IconZone instead of sharing one variable across iterations.
                    var iconType = type;
                    var gearIcon = info[j];
                    // setDataGear receives the icon data and the callback. The IconZone later
                    // supplies iconId, textureid and amount to OnGearIconClick.
                    cz.setDataGear(gearIcon, () =>
                    {
                        OnGearIconClick(iconType, cz);
                    });
                    index++;
                }
            }
        }

        /// <summary>
        /// Routes an icon click to the change method for its slot, passing the IconZone's iconId,
        /// textureid and amount as they are when the click happens. GENDER goes to
        /// OnGenderTextureChange.
        /// </summary>
        void OnGearIconClick(GearItemType iconType, IconZone cz)
        {
            switch (iconType)
            {
                case GearItemType.GENDER:
                    OnGenderTextureChange(cz.iconId, cz.textureid, cz.amount);
                    break;
                case GearItemType.MSET:
                    OnMSetTextureChange(cz.iconId, cz.textureid, cz.amount);
                    break;
                case GearItemType.MTOP:
                    OnMTopTextureChange(cz.iconId, cz.textureid, cz.amount);
                    break;
                case GearItemType.MSHOES:
                    OnMShoesTextureChange(cz.iconId, cz.textureid, cz.amount);
                    break;
                case GearItemType.MBOTTOM:
                    OnMBottomTextureChange(cz.iconId, cz.textureid, cz.amount);
                    break;
                case GearItemType.FESET:
                    OnFSetTextureChange(cz.iconId, cz.textureid, cz.amount);
                    break;
                case GearItemType.FETOP:
                    OnFTopTextureChange(cz.iconId, cz.textureid, cz.amount);
                    break;
                case GearItemType.FESHOES:
                    OnFShoesTextureChange(cz.iconId, cz.textureid, cz.amount);
                    break;
                case GearItemType.FEBOTTOM:
                    OnFBottomTextureChange(cz.iconId, cz.textureid, cz.amount);
                    break;
            }
        }

        /// <summary>
        /// Builds the whole icon catalogue from ClassReferencesData: one icon per parent character,
        /// one per male and female top, bottom and shoes item, and one combined entry per female
        /// set. Each icon carries the item ID, its sprite, its constant, its price and its
        /// currency. list4 is passed on empty, and male sets get no entry of their own. Sets
        /// already in itemPurchased also add their pieces to the matching top, bottom and shoes
        /// lists with Currency.NONE.
        /// </summary>
        GearInfo getGearData()
        {
            // The list numbers follow the constructor order: list9 holds characters, list1 to
            // list3 the male top, bottom and shoes, list5 to list7 the female ones, and list8 the
            // female sets.
            List<GearInfo.Icon> list1 = new List<GearInfo.Icon>();
            List<GearInfo.Icon> list2 = new List<GearInfo.Icon>();
            List<GearInfo.Icon> list3 = new List<GearInfo.Icon>();
            List<GearInfo.Icon> list4 = new List<GearInfo.Icon>();
            List<GearInfo.Icon> list5 = new List<GearInfo.Icon>();
            List<GearInfo.Icon> list6 = new List<GearInfo.Icon>();
            List<GearInfo.Icon> list7 = new List<GearInfo.Icon>();
            List<GearInfo.Icon> list8 = new List<GearInfo.Icon>();
            List<GearInfo.Icon> list9 = new List<GearInfo.Icon>();
            for (int i = 0; i < ClassReferencesData.instance.gearData.parentCharacter.Length; i++)
            {
                // Each sprite is loaded while the catalogue is built, so an item with neither a
                // sprite nor a texture under its name stops the build here.
                Sprite icon = getGearData
                    (ClassReferencesData.instance.gearData.parentCharacter[i].constantID,
                    ClassReferencesData.instance.gearData.parentCharacter[i].Itemid);

                list9.Add(new GearInfo.Icon(ClassReferencesData.instance.gearData.parentCharacter[i].Itemid, icon, ClassReferencesData.instance.gearData.parentCharacter[i].constantID, ClassReferencesData.instance.gearData.parentCharacter[i].amount, ClassReferencesData.instance.gearData.parentCharacter[i].currencyType));

            }
            for (int i = 0; i < ClassReferencesData.instance.gearData.maleData.top.Count; i++)
            {
                var icon = getGearData(ClassReferencesData.instance.gearData.maleData.top[i].constantID, ClassReferencesData.instance.gearData.maleData.top[i].Itemid);

                list1.Add(new GearInfo.Icon(ClassReferencesData.instance.gearData.maleData.top[i].Itemid, icon, ClassReferencesData.instance.gearData.maleData.top[i].constantID, ClassReferencesData.instance.gearData.maleData.top[i].amount, ClassReferencesData.instance.gearData.maleData.top[i].currencyType));
            }

            for (int i = 0; i < ClassReferencesData.instance.gearData.maleData.bottom.Count; i++)
            {
                var icon = getGearData(ClassReferencesData.instance.gearData.maleData.bottom[i].constantID, ClassReferencesData.instance.gearData.maleData.bottom[i].Itemid);

                list2.Add(new GearInfo.Icon(ClassReferencesData.instance.gearData.maleData.bottom[i].Itemid, icon, ClassReferencesData.instance.gearData.maleData.bottom[i].constantID, ClassReferencesData.instance.gearData.maleData.bottom[i].amount, ClassReferencesData.instance.gearData.maleData.bottom[i].currencyType));
            }

            for (int i = 0; i < ClassReferencesData.instance.gearData.maleData.shoes.Count; i++)
            {
                var icon = getGearData(ClassReferencesData.instance.gearData.maleData.shoes[i].constantID, ClassReferencesData.instance.gearData.maleData.shoes[i].Itemid);

                list3.Add(new GearInfo.Icon(ClassReferencesData.instance.gearData.maleData.shoes[i].Itemid, icon, ClassReferencesData.instance.gearData.maleData.shoes[i].constantID, ClassReferencesData.instance.gearData.maleData.shoes[i].amount, ClassReferencesData.instance.gearData.maleData.shoes[i].currencyType));
            }
            for (int i = 0; i < ClassReferencesData.instance.gearData.femaleData.top.Count; i++)
            {
                var icon = getGearData(ClassReferencesData.instance.gearData.femaleData.top[i].constantID, ClassReferencesData.instance.gearData.femaleData.top[i].Itemid);

                list5.Add(new GearInfo.Icon(ClassReferencesData.instance.gearData.femaleData.top[i].Itemid, icon, ClassReferencesData.instance.gearData.femaleData.top[i].constantID, ClassReferencesData.instance.gearData.femaleData.top[i].amount, ClassReferencesData.instance.gearData.femaleData.top[i].currencyType));
            }
            for (int i = 0; i < ClassReferencesData.instance.gearData.femaleData.bottom.Count; i++)
            {
                var icon = getGearData(ClassReferencesData.instance.gearData.femaleData.bottom[i].constantID, ClassReferencesData.instance.gearData.femaleData.bottom[i].Itemid);

                list6.Add(new GearInfo.Icon(ClassReferencesData.instance.gearData.femaleData.bottom[i].Itemid, icon, ClassReferencesData.instance.gearData.femaleData.bottom[i].constantID, ClassReferencesData.instance.gearData.femaleData.bottom[i].amount, ClassReferencesData.instance.gearData.femaleData.bottom[i].currencyType));
            }
            for (int i = 0; i < ClassReferencesData.instance.gearData.femaleData.shoes.Count; i++)
            {
                var icon = getGearData(ClassReferencesData.instance.gearData.femaleData.shoes[i].constantID, ClassReferencesData.instance.gearData.femaleData.shoes[i].Itemid);

                list7.Add(new GearInfo.Icon(ClassReferencesData.instance.gearData.femaleData.shoes[i].Itemid, icon, ClassReferencesData.instance.gearData.femaleData.shoes[i].constantID, ClassReferencesData.instance.gearData.femaleData.shoes[i].amount, ClassReferencesData.instance.gearData.femaleData.shoes[i].currencyType));
            }

            for (int i = 0; i < ClassReferencesData.instance.gearData.femaleData.set.Count; i++)
            {
                // A female set entry joins the three constants and adds the three item IDs as
                // numbers. IDs 2, 3 and 4 give ID 9, so the sprite is looked up under the joined
                // constant + "s9". The price is the sum of the three amounts and the currency
                // comes from the shoes.
                var icon = getGearData(ClassReferencesData.instance.gearData.femaleData.set[i].top.constantID + ClassReferencesData.instance.gearData.femaleData.set[i].bottom.constantID + ClassReferencesData.instance.gearData.femaleData.set[i].shoes.constantID, ClassReferencesData.instance.gearData.femaleData.set[i].top.Itemid + ClassReferencesData.instance.gearData.femaleData.set[i].bottom.Itemid + ClassReferencesData.instance.gearData.femaleData.set[i].shoes.Itemid);
                list8.Add(new GearInfo.Icon(ClassReferencesData.instance.gearData.femaleData.set[i].bottom.Itemid + ClassReferencesData.instance.gearData.femaleData.set[i].top.Itemid + ClassReferencesData.instance.gearData.femaleData.set[i].shoes.Itemid, icon, ClassReferencesData.instance.gearData.femaleData.set[i].top.constantID + ClassReferencesData.instance.gearData.femaleData.set[i].bottom.constantID + ClassReferencesData.instance.gearData.femaleData.set[i].shoes.constantID,
                ClassReferencesData.instance.gearData.femaleData.set[i].bottom.amount + ClassReferencesData.instance.gearData.femaleData.set[i].top.amount + ClassReferencesData.instance.gearData.femaleData.set[i].shoes.amount, ClassReferencesData.instance.gearData.femaleData.set[i].shoes.currencyType));

            }
            for (int i = 0; i < ClassReferencesData.instance.gearData.femaleData.set.Count; i++)
            {
                // The ownership key joins the three constants and then the three IDs as text,
                // because string + int concatenates. IDs 2, 3 and 4 give the joined constant
                // followed by "234", not the 9 used as the set entry's ID.
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Contains(ClassReferencesData.instance.gearData.femaleData.set[i].top.constantID + ClassReferencesData.instance.gearData.femaleData.set[i].bottom.constantID + ClassReferencesData.instance.gearData.femaleData.set[i].shoes.constantID + ClassReferencesData.instance.gearData.femaleData.set[i].top.Itemid + ClassReferencesData.instance.gearData.femaleData.set[i].bottom.Itemid + ClassReferencesData.instance.gearData.femaleData.set[i].shoes.Itemid))
                {
                    var shoesIcon = getGearData(ClassReferencesData.instance.gearData.femaleData.set[i].shoes.constantID, ClassReferencesData.instance.gearData.femaleData.set[i].shoes.Itemid);
                    // Owned set pieces are added with Currency.NONE and keep their own price. The
                    // change methods still decide ownership by amount or by constant + ID in
                    // itemPurchased.
                    list7.Add(new GearInfo.Icon(ClassReferencesData.instance.gearData.femaleData.set[i].shoes.Itemid, shoesIcon, ClassReferencesData.instance.gearData.femaleData.set[i].shoes.constantID, ClassReferencesData.instance.gearData.femaleData.set[i].shoes.amount, Currency.NONE));

                    var bottomIcon = getGearData(ClassReferencesData.instance.gearData.femaleData.set[i].bottom.constantID, ClassReferencesData.instance.gearData.femaleData.set[i].bottom.Itemid);
                    list6.Add(new GearInfo.Icon(ClassReferencesData.instance.gearData.femaleData.set[i].bottom.Itemid, bottomIcon, ClassReferencesData.instance.gearData.femaleData.set[i].bottom.constantID, ClassReferencesData.instance.gearData.femaleData.set[i].bottom.amount, Currency.NONE));

                    var topIcon = getGearData(ClassReferencesData.instance.gearData.femaleData.set[i].top.constantID, ClassReferencesData.instance.gearData.femaleData.set[i].top.Itemid);
                    list5.Add(new GearInfo.Icon(ClassReferencesData.instance.gearData.femaleData.set[i].top.Itemid, topIcon, ClassReferencesData.instance.gearData.femaleData.set[i].top.constantID, ClassReferencesData.instance.gearData.femaleData.set[i].top.amount, Currency.NONE));
                }
            }

            // Male set pieces are added only when the whole set is owned, under the same kind of
            // joined key as female sets.
            for (int i = 0; i < ClassReferencesData.instance.gearData.maleData.set.Count; i++)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Contains(ClassReferencesData.instance.gearData.maleData.set[i].top.constantID + ClassReferencesData.instance.gearData.maleData.set[i].bottom.constantID + ClassReferencesData.instance.gearData.maleData.set[i].shoes.constantID + ClassReferencesData.instance.gearData.maleData.set[i].top.Itemid + ClassReferencesData.instance.gearData.maleData.set[i].bottom.Itemid + ClassReferencesData.instance.gearData.maleData.set[i].shoes.Itemid))
                {
                    var shoesIcon = getGearData(ClassReferencesData.instance.gearData.maleData.set[i].shoes.constantID, ClassReferencesData.instance.gearData.maleData.set[i].shoes.Itemid);
                    list3.Add(new GearInfo.Icon(ClassReferencesData.instance.gearData.maleData.set[i].shoes.Itemid, shoesIcon, ClassReferencesData.instance.gearData.maleData.set[i].shoes.constantID, ClassReferencesData.instance.gearData.maleData.set[0].shoes.amount, Currency.NONE));

                    var bottomIcon = getGearData(ClassReferencesData.instance.gearData.maleData.set[i].bottom.constantID, ClassReferencesData.instance.gearData.maleData.set[i].bottom.Itemid);
                    list2.Add(new GearInfo.Icon(ClassReferencesData.instance.gearData.maleData.set[i].bottom.Itemid, bottomIcon, ClassReferencesData.instance.gearData.maleData.set[i].bottom.constantID, ClassReferencesData.instance.gearData.maleData.set[0].bottom.amount, Currency.NONE));

                    var topIcon = getGearData(ClassReferencesData.instance.gearData.maleData.set[i].top.constantID, ClassReferencesData.instance.gearData.maleData.set[i].top.Itemid);
                    list1.Add(new GearInfo.Icon(ClassReferencesData.instance.gearData.maleData.set[i].top.Itemid, topIcon, ClassReferencesData.instance.gearData.maleData.set[i].top.constantID, ClassReferencesData.instance.gearData.maleData.set[0].top.amount, Currency.NONE));
                }
            }

            // The returned GearInfo is cached in the info field by GearClick; the local name here
            // shadows that field.
            GearInfo info = new GearInfo(list1, list2, list3, list4, list9, list5, list6, list7, list8);
            return info;
        }
        /// <summary>
        /// Loads the icon sprite named symbol + "s" + index, so ("ha_", 2) gives "ha_s2", from the
        /// gear bundle or from Resources/GearData. When only a texture exists under that name, it
        /// is wrapped in a new Sprite with pivot (1, 1), the top-right corner in Unity's normalized
        /// pivot space. Nothing here catches a missing asset.
        /// </summary>
        public Sprite getGearData(string typeofsymbol, int index = 0)
        {
            Sprite forreturn = null;
            if (useAssestBundle)
            {
                AssetBundle texturebudle = AssetBundleManager.Instance.getAssetBundle(DashboardManager.Instance.dashboardInfo.AssetBundleData.AllGearsURL);
                forreturn = texturebudle.LoadAsset<Sprite>(typeofsymbol + "s" + (index.ToString()));
                if (forreturn == null)
                {
                    // The same name is tried again as a Texture2D, since a bundle texture imported
                    // without sprite mode does not load as a Sprite.
                    var temptex = texturebudle.LoadAsset<Texture2D>(typeofsymbol + "s" + (index.ToString()));

                    forreturn = Sprite.Create(temptex, new Rect(0, 0, temptex.height, temptex.width), new Vector2(1, 1));
                }
                return forreturn;
            }
            else
            {
                forreturn = Resources.Load("GearData/" + typeofsymbol + "s" + (index.ToString())) as Sprite;
                if (forreturn == null)
                {
                    var temptex = Resources.Load("GearData/" + typeofsymbol + "s" + (index.ToString())) as Texture2D;

                    forreturn = Sprite.Create(temptex, new Rect(0, 0, temptex.height, temptex.width), new Vector2(1, 1));
                }
                return forreturn;
            }
        }

        /// <summary>
        /// GearClick sets this after the first catalogue build and reads it only there.
        /// </summary>
        bool firsttime;
        void currentselected(GearItemType type, int currentid)
        {
        }
        #endregion
    }
}
