/*
 * Builds and poses the 3D avatars shown behind the menus. These are the local player's figure on
 * the home and rival screens and the opponent's figure on the rival and result screens. Each
 * rebuild method destroys the previous instance and spawns a male or female prefab from the gender
 * DailyBonusPrefabScript reports. It then parents the prefab under an anchor with a fixed rotation
 * and caches its ball objects and Animator in fields. The public screen methods call those
 * rebuilds, toggle the camera, canvas and anchor roots, then show the ball for the hand in use and
 * play a named Animator state. The pose and reaction methods work only through the cached fields,
 * so a rebuild must run before them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Com.Quavovel.Bowling.Gameplay;
using Firebase.Messaging;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Api;
using UnityEngine.UI;

public class AvatarUIController : MonoBehaviour
{
    /// <summary>
    /// Set to the last AvatarUIController that ran Awake; other scripts call the screen methods
    /// through it.
    /// </summary>
    public static AvatarUIController instance;
    /// <summary>
    /// Camera handed to AvatarRotation on the home avatar; GUICamera below is the GameObject
    /// switched on and off with the 3D menus.
    /// </summary>
    public Camera guiCamera;
    public GameObject homeScreen;
    public GameObject CanvasObject;
    public GameObject GUICamera;
    /// <summary>
    /// Per-arena background entry. myArenaField is read by list position, with the selected arena
    /// id as the index, so entries must be ordered by id; arenaCategory is not consulted in this
    /// class.
    /// </summary>
    [System.Serializable]
    public class MyArenaField
    {
        public ArenaCategory.Category arenaCategory;
        public Texture arenaIcon;
        public Sprite arenaBg;
    }
    /// <summary>
    /// UI Image whose sprite is replaced by the selected arena's background on the rival and result
    /// screens.
    /// </summary>
    public Image selectedBg;

    /// <summary>
    /// Anchor objects: each spawned avatar is parented to one of these and placed at its local
    /// origin with unit scale.
    /// </summary>
    public GameObject homeAvatar;
    public GameObject playerAvatar;
    public GameObject opponentAvatar;

    public GameObject particleEffect1;
    public GameObject particleEffect2;
    public GameObject particleEffect3;

    public Animator playerMaleAnimator;
    public Animator playerFemaleAnimator;
    public Animator opponentMaleAnimator;
    public Animator opponentFemaleAnimator;

    /// <summary>
    /// Local Euler angles applied to an avatar after it is parented under the matching anchor.
    /// </summary>
    public Vector3 homeAvatarRotation;
    public Vector3 playerAvatarRotation;
    public Vector3 OppAvatarRotation;

    public GenderType typeOfGender;
    public List<MyArenaField> myArenaField;
    public GameObject avatarPlayer;
    public GameObject avatarOpp;

    /// <summary>
    /// Ball objects held in the avatar's hands, copied from its AvatarHand after each spawn; the
    /// hand methods show only the one matching the hand in use.
    /// </summary>
    public GameObject avatarPlayerLeftBall;
    public GameObject avatarOppLeftBall;

    public GameObject avatarPlayerRightBall;
    public GameObject avatarOppRightBall;

    /// <summary>
    /// Gender of the last player avatar spawned by GenerateAvatar; the opponent path does not
    /// update it.
    /// </summary>
    public GenderType currentType;

    /// <summary>
    /// Awake runs before any Start in the same scene load, so other scripts may use instance from
    /// their own Start.
    /// </summary>
    void Awake()
    {
        Debug.Log("//////// Awake AVatar UI CONt");
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // Shows the 3D GUI camera when the scene starts; Off3DGUI and Off3DGUIFromGear are what
        // hide it again.
        GUICamera.SetActive(true);
    }

    /// <summary>
    /// Spawns the player prefab for the given gender into avatarPlayer and records it in
    /// currentType; any value other than FEMALE yields the male prefab. The field is overwritten,
    /// so callers destroy the old avatar first.
    /// </summary>
    private void GenerateAvatar(GenderType type)
    {
        if(type == GenderType.FEMALE)
        {
            avatarPlayer = ObjectGenerator.GenerateObject("Avatar/HomeAvatar_Female");
            currentType = GenderType.FEMALE;
        }
        else
        {
            avatarPlayer = ObjectGenerator.GenerateObject("Avatar/HomeAvatar_Male");
            currentType = GenderType.MALE;
        }
    }
    /// <summary>
    /// Rebuilds the home-screen avatar. Order matters: the ball and Animator fields must be taken
    /// from the new avatar before SetPlayerAvatarHand, which hides and shows those balls and plays
    /// on that Animator.
    /// </summary>
    public void OnHomeScreenEnable()
    {
       if (avatarPlayer != null)
        {
            // Destroy takes effect at the end of the frame, so the old avatar lingers briefly, but
            // the field is reassigned at once to the new one.
            Destroy(avatarPlayer);
        }

        if (DailyBonusPrefabScript.instance.GetCurrentSelectedGender()==GenderType.FEMALE)
        {
            GenerateAvatar(GenderType.FEMALE);
        }
        else 
        {
            GenerateAvatar(GenderType.MALE);

        }
        // Parenting comes first so the rotation, zero position and unit scale that follow are
        // relative to the anchor.
        avatarPlayer.transform.SetParent(homeAvatar.transform);
        avatarPlayer.transform.localEulerAngles = homeAvatarRotation;
        avatarPlayer.transform.localPosition = Vector3.zero;
        avatarPlayer.transform.localScale = Vector3.one;
        // The player texture controller drives this avatar; the effect and opponent texture
        // controllers are turned off.
        avatarPlayer.transform.GetComponent<AvatarTextureController>().enabled=true;
        avatarPlayer.transform.GetComponent<AvatarEffectController>().enabled=false;
        avatarPlayer.transform.GetComponent<OppAvatarTextureController>().enabled=false;
        avatarPlayerLeftBall = avatarPlayer.transform.GetComponent<AvatarHand>().avatarLeftBall;
        avatarPlayerRightBall = avatarPlayer.transform.GetComponent<AvatarHand>().avtarRightBall;
        // Both fields receive the single Animator on the spawned avatar, so the gender branches in
        // the pose methods play on the same component.
        playerFemaleAnimator = avatarPlayer.transform.GetComponent<Animator>();
        playerMaleAnimator = avatarPlayer.transform.GetComponent<Animator>();
        SetPlayerAvatarHand();
        // Only this home path enables AvatarRotation, and it gives it guiCamera as its camera.
        avatarPlayer.transform.GetComponent<AvatarRotation>().enabled =true;
        avatarPlayer.transform.GetComponent<AvatarRotation>().avatarCamera = guiCamera;

    }

    /// <summary>
    /// Same rebuild as OnHomeScreenEnable, but under the playerAvatar anchor, with AvatarRotation
    /// off and without posing; its callers run SetPlayerAvatarHand afterwards.
    /// </summary>
    private void OnPlayerScreenEnable()
    {
        if (avatarPlayer != null)
        {
            Destroy(avatarPlayer);
        }
        
         if (DailyBonusPrefabScript.instance.GetCurrentSelectedGender()==GenderType.FEMALE)
        {
            GenerateAvatar(GenderType.FEMALE);
        }
        else 
        {
            GenerateAvatar(GenderType.MALE);

        }
        avatarPlayer.transform.SetParent(playerAvatar.transform);
        avatarPlayer.transform.localEulerAngles = playerAvatarRotation;
        avatarPlayer.transform.localPosition = Vector3.zero;
        avatarPlayer.transform.localScale = Vector3.one;
        avatarPlayer.transform.GetComponent<AvatarRotation>().enabled = false;
        avatarPlayer.transform.GetComponent<AvatarTextureController>().enabled = true;
        avatarPlayer.transform.GetComponent<AvatarEffectController>().enabled = false;
        avatarPlayer.transform.GetComponent<OppAvatarTextureController>().enabled = false;
        avatarPlayerLeftBall = avatarPlayer.transform.GetComponent<AvatarHand>().avatarLeftBall;
        avatarPlayerRightBall = avatarPlayer.transform.GetComponent<AvatarHand>().avtarRightBall;

        playerFemaleAnimator = avatarPlayer.transform.GetComponent<Animator>();
        playerMaleAnimator = avatarPlayer.transform.GetComponent<Animator>();

    }

    /// <summary>
    /// Rebuilds the opponent from the opponent gender and dresses it. Materials held on its
    /// AvatarEffectController are copied onto the renderers listed on its AvatarTextureController.
    /// The effect controller is then enabled and given the scene particle transforms.
    /// </summary>
    private void OnOppScreenEnable()
    {
        if (avatarOpp != null)
        {
            Destroy(avatarOpp);
        }

        // Spawns directly rather than through GenerateAvatar, so avatarPlayer and currentType are
        // left untouched.
        if (DailyBonusPrefabScript.instance.GetCurrentOppSelectedGender() == GenderType.FEMALE)
        {
            avatarOpp = ObjectGenerator.GenerateObject("Avatar/HomeAvatar_Female");
        }
        else
        {
            avatarOpp = ObjectGenerator.GenerateObject("Avatar/HomeAvatar_Male");
        }


        avatarOpp.transform.SetParent(opponentAvatar.transform);
        avatarOpp.transform.localEulerAngles = OppAvatarRotation;
        avatarOpp.transform.localPosition = Vector3.zero;
        avatarOpp.transform.localScale = Vector3.one;
        avatarOpp.transform.GetComponent<AvatarRotation>().enabled = false;
        // OppAvatarTextureController drives the opponent; the player texture controller is
        // disabled, but its renderer references are still used below as targets.
        avatarOpp.transform.GetComponent<AvatarTextureController>().enabled = false;
        avatarOpp.transform.GetComponent<OppAvatarTextureController>().enabled = true;

        avatarOpp.transform.GetComponent<AvatarTextureController>().jerseyMaterial.material = avatarOpp.transform.GetComponent<AvatarEffectController>().tshirt;
        avatarOpp.transform.GetComponent<AvatarTextureController>().jerseyMaterial2.material = avatarOpp.transform.GetComponent<AvatarEffectController>().tshirt;

        // A hair renderer with more than one material slot receives both hair materials as a
        // two-slot array. Otherwise the single hair material goes to the first hair renderer and,
        // if present, the second.
        if (avatarOpp.transform.GetComponent<AvatarTextureController>().hairtextureMaterial2.materials.Length > 1)
        {
            avatarOpp.transform.GetComponent<AvatarTextureController>().hairtextureMaterial2.materials = new Material[2] { avatarOpp.transform.GetComponent<AvatarEffectController>().hair_2, avatarOpp.transform.GetComponent<AvatarEffectController>().hair };
            // Reading Renderer.materials returns the renderer's own material instances; storing
            // them back means later changes through hair_2 and hair reach this avatar's renderer.
            avatarOpp.transform.GetComponent<AvatarEffectController>().hair_2 = avatarOpp.transform.GetComponent<AvatarTextureController>().hairtextureMaterial2.materials[0];
            avatarOpp.transform.GetComponent<AvatarEffectController>().hair = avatarOpp.transform.GetComponent<AvatarTextureController>().hairtextureMaterial2.materials[1];
            Debug.LogError("mat instantiated...: " + avatarOpp.transform.GetComponent<AvatarTextureController>().hairtextureMaterial2.materials[0].name + " : " + avatarOpp.transform.GetComponent<AvatarTextureController>().hairOpp.name);
        }
        else
        {
            avatarOpp.transform.GetComponent<AvatarTextureController>().hairtextureMaterial.material = avatarOpp.transform.GetComponent<AvatarEffectController>().hair;
            if (avatarOpp.transform.GetComponent<AvatarTextureController>().hairtextureMaterial2 != null)
            {
                avatarOpp.transform.GetComponent<AvatarTextureController>().hairtextureMaterial2.material = avatarOpp.transform.GetComponent<AvatarEffectController>().hair;
            }  
        }

        avatarOpp.transform.GetComponent<AvatarTextureController>().pantsMaterail.material = avatarOpp.transform.GetComponent<AvatarEffectController>().pants;
        avatarOpp.transform.GetComponent<AvatarTextureController>().pantsMaterail2.material = avatarOpp.transform.GetComponent<AvatarEffectController>().pants;
        avatarOpp.transform.GetComponent<AvatarTextureController>().pantsMaterail3.material = avatarOpp.transform.GetComponent<AvatarEffectController>().pants;

        avatarOpp.transform.GetComponent<AvatarTextureController>().bodytexturematerail.material = avatarOpp.transform.GetComponent<AvatarEffectController>().body;
        // Enabled only after the jersey, hair, pants, body, shoes and ball materials are already
        // in place on the renderers.
        avatarOpp.transform.GetComponent<AvatarEffectController>().enabled = true;


        if (avatarOpp.transform.GetComponent<AvatarTextureController>().hairtextureMaterial3 != null)
        {
            avatarOpp.transform.GetComponent<AvatarTextureController>().hairtextureMaterial3.material = avatarOpp.transform.GetComponent<AvatarEffectController>().hair;
        }
         if (avatarOpp.transform.GetComponent<AvatarTextureController>().hairtextureMaterial4 != null)
        {
            avatarOpp.transform.GetComponent<AvatarTextureController>().hairtextureMaterial4.material = avatarOpp.transform.GetComponent<AvatarEffectController>().hair;
        }

        avatarOpp.transform.GetComponent<AvatarTextureController>().shoestextureMaterail.material = avatarOpp.transform.GetComponent<AvatarEffectController>().shoes;
        avatarOpp.transform.GetComponent<AvatarTextureController>().shoestextureMaterail2.material = avatarOpp.transform.GetComponent<AvatarEffectController>().shoes;

        avatarOpp.transform.GetComponent<AvatarTextureController>().ballLeft.material = avatarOpp.transform.GetComponent<AvatarEffectController>().ball;
        avatarOpp.transform.GetComponent<AvatarTextureController>().ballRight.material = avatarOpp.transform.GetComponent<AvatarEffectController>().ball;

        // The effect controller receives the three particle transforms assigned on this component.
        avatarOpp.transform.GetComponent<AvatarEffectController>()._particle_effect1st = particleEffect1.transform;
        avatarOpp.transform.GetComponent<AvatarEffectController>()._particle_effect2nd = particleEffect2.transform;
        avatarOpp.transform.GetComponent<AvatarEffectController>()._particle_effect3rd = particleEffect3.transform;

        // Cached for ResetOpponentAvatar and the opponent pose methods, which toggle these
        // objects.
        avatarOppLeftBall = avatarOpp.transform.GetComponent<AvatarHand>().avatarLeftBall;
        avatarOppRightBall = avatarOpp.transform.GetComponent<AvatarHand>().avtarRightBall;

        // As for the player, both opponent animator fields point at the one Animator on the
        // spawned avatar.
        opponentMaleAnimator = avatarOpp.transform.GetComponent<Animator>();
        opponentFemaleAnimator = avatarOpp.transform.GetComponent<Animator>();
    }
    /// <summary>
    /// Home screen: rebuilds and poses the player and applies the current ball from MyStats. It
    /// shows the camera, home anchor and home screen, hides the canvas and rival anchors, then
    /// allows rotation.
    /// </summary>
    public void OnHomeScreenAvatar()
    {
        OnHomeScreenEnable();

        // Runs after the rebuild, when the new avatar and its balls already exist.
        BallCustom.instance.SetUserBallTexture(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
        GUICamera.SetActive(true);
        homeAvatar.SetActive(true);
        homeScreen.SetActive(true);
        SetPlayerAvatarHand();
        CanvasObject.SetActive(false);
        playerAvatar.SetActive(false);
        opponentAvatar.SetActive(false);
        AvatarRotation.instance.AllowPlayerRotion();
    }

    /// <summary>
    /// The arena selection screen shows no 3D avatar, so everything is hidden.
    /// </summary>
    public void OnArenaSelectionScreen()
    {
        Off3DGUI();
    }
    
    /// <summary>
    /// Player half of the rival screen: rebuilds the player under playerAvatar, sets the arena
    /// background and shows the canvas and player anchor. It hides the home parts; the opponent
    /// anchor stays off, as OnRivalOpponentAvatar is what turns it on.
    /// </summary>
    public void OnRivalPlayerAvatar()
    {
        OnPlayerScreenEnable();
        BallCustom.instance.SetUserBallTexture(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
        GUICamera.SetActive(true);
        // Looked up by position: selectedArenaId 2 reads myArenaField[2].arenaBg, and an id at or
        // beyond the list count throws ArgumentOutOfRangeException.
        selectedBg.sprite = myArenaField[ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaId].arenaBg;
        CanvasObject.SetActive(true);
        playerAvatar.SetActive(true);
        opponentAvatar.SetActive(false);
        homeScreen.SetActive(false);
        homeAvatar.SetActive(false);
        SetPlayerAvatarHand();
    }


    /// <summary>
    /// Opponent half of the rival screen: only the opponent anchor is activated, and the camera,
    /// canvas and player state are left as they are.
    /// </summary>
    public void OnRivalOpponentAvatar()
    {
        OnOppScreenEnable();
        BallCustom.instance.SetUserBallTexture(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
        opponentAvatar.SetActive(true);
        SetOpponentAvatarHand();
    }

    /// <summary>
    /// Result screen: both avatars are rebuilt and both anchors shown. The player is posed here;
    /// the opponent is posed by whichever OnGame...OpponentAvatar method runs, each of which resets
    /// and shows it.
    /// </summary>
    public void OnGameResultAvatar()
    {
        OnPlayerScreenEnable();
        OnOppScreenEnable();
        SetPlayerAvatarHand();
        GUICamera.SetActive(true);
        BallCustom.instance.SetUserBallTexture(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
        // Same positional lookup as on the rival screen, so the arena id must be in range for
        // myArenaField.
        selectedBg.sprite = myArenaField[ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaId].arenaBg;
        CanvasObject.SetActive(true);
        playerAvatar.SetActive(true);
        opponentAvatar.SetActive(true);
        homeScreen.SetActive(false);
        homeAvatar.SetActive(false);
    }

    /// <summary>
    /// Plays the happy state for the hand stored in the player's profile, where any hand other than
    /// Left takes the right branch. It does not touch the balls, relying on SetPlayerAvatarHand
    /// having shown the matching one; the animator fields come from a rebuild.
    /// </summary>
    public void OnGameWonPlayerAvatar()
    {
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingHand == PlayerStats.HandType.Left)
        {
            if (DailyBonusPrefabScript.instance.GetCurrentSelectedGender() == GenderType.FEMALE)
            {
                playerFemaleAnimator.Play("HappyAvatarLeft");
            }
            else
            {
                playerMaleAnimator.Play("HappyAvatarLeft");
            }
        }
        else
        {
            if (DailyBonusPrefabScript.instance.GetCurrentSelectedGender() == GenderType.FEMALE)
            {
                playerFemaleAnimator.Play("HappyAvatarRight");
            }
            else
            {
                playerMaleAnimator.Play("HappyAvatarRight");
            }
        }
    }

    /// <summary>
    /// Sad counterpart of OnGameWonPlayerAvatar, with the same hand and gender selection.
    /// </summary>
    public void OnGameSadPlayerAvatar()
    {
        
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingHand == PlayerStats.HandType.Left)
        {
            if (DailyBonusPrefabScript.instance.GetCurrentSelectedGender() == GenderType.FEMALE)
            {
                playerFemaleAnimator.Play("SadAvatarLeft");

            }
            else
            {
                playerMaleAnimator.Play("SadAvatarLeft");
            }
        }
        else
        {
            if (DailyBonusPrefabScript.instance.GetCurrentSelectedGender() == GenderType.FEMALE)
            {
                playerFemaleAnimator.Play("SadAvatarRight");
            }
            else
            {
                playerMaleAnimator.Play("SadAvatarRight");
            }
        }
    }


    /// <summary>
    /// Poses the opponent for a win; avatarOpp, its balls and its Animator come from
    /// OnOppScreenEnable, which must have run first.
    /// </summary>
    public void OnGameWonOpponentAvatar()
    {
        // Hides the opponent and both balls first, so a change of reaction never leaves the other
        // hand's ball showing.
        ResetOpponentAvatar();
        // RivalProfile supplies the opponent's hand; any value other than Left takes the
        // right-hand branch.
        if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Left)
        {
            if (DailyBonusPrefabScript.instance.GetCurrentOppSelectedGender() == GenderType.FEMALE)
            {
                avatarOpp.SetActive(true);
                avatarOppLeftBall.SetActive(true);
                opponentFemaleAnimator.Play("HappyAvatarLeft");
            }
            else
            {
                avatarOpp.SetActive(true);
                avatarOppLeftBall.SetActive(true);
                opponentMaleAnimator.Play("HappyAvatarLeft");
            }
        }
        else
        {
            if (DailyBonusPrefabScript.instance.GetCurrentOppSelectedGender() == GenderType.FEMALE )
            {
                avatarOpp.SetActive(true);
                avatarOppRightBall.SetActive(true);
                opponentFemaleAnimator.Play("HappyAvatarRight");
            }
            else
            {
                avatarOpp.SetActive(true);
                avatarOppRightBall.SetActive(true);
                opponentMaleAnimator.Play("HappyAvatarRight");
            }
        }
    }

    public void OnGameSadOpponentAvatar()
    {
        ResetOpponentAvatar();
        if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Left)
        {
            if (DailyBonusPrefabScript.instance.GetCurrentOppSelectedGender() == GenderType.FEMALE)
            {
                avatarOpp.SetActive(true);
                avatarOppLeftBall.SetActive(true);
                opponentFemaleAnimator.Play("SadAvatarLeft");
            }
            else
            {
                avatarOpp.SetActive(true);
                avatarOppLeftBall.SetActive(true);
                opponentMaleAnimator.Play("SadAvatarLeft");
            }
        }
        else
        {
            if (DailyBonusPrefabScript.instance.GetCurrentOppSelectedGender() == GenderType.FEMALE)
            {
                avatarOpp.SetActive(true);
                avatarOppRightBall.SetActive(true);
                opponentFemaleAnimator.Play("SadAvatarRight");
            }
            else
            {
                avatarOpp.SetActive(true);
                avatarOppRightBall.SetActive(true);
                opponentMaleAnimator.Play("SadAvatarRight");
            }
        }
    }
    /// <summary>
    /// Same flow as the won and sad reactions but with the tie states; this class has no
    /// player-side tie method.
    /// </summary>
    public void OnGameTieOpponentAvatar()
    {
        ResetOpponentAvatar();
        if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Left)
        {
            if (DailyBonusPrefabScript.instance.GetCurrentOppSelectedGender() == GenderType.FEMALE)
            {
                avatarOpp.SetActive(true);
                avatarOppLeftBall.SetActive(true);
                opponentFemaleAnimator.Play("TieAvatarLeft");
            }
            else
            {
                avatarOpp.SetActive(true);
                avatarOppLeftBall.SetActive(true);
                opponentMaleAnimator.Play("TieAvatarLeft");
            }
        }
        else
        {
            if (DailyBonusPrefabScript.instance.GetCurrentOppSelectedGender() == GenderType.FEMALE)
            {
                avatarOpp.SetActive(true);
                avatarOppRightBall.SetActive(true);
                opponentFemaleAnimator.Play("TieAvatarRight");
            }
            else
            {
                avatarOpp.SetActive(true);
                avatarOppRightBall.SetActive(true);
                opponentMaleAnimator.Play("TieAvatarRight");
            }
        }
    }

    /// <summary>
    /// Hides every 3D GUI part, including the home anchor, and blocks avatar rotation.
    /// </summary>
    public void Off3DGUI()
    {
        CanvasObject.SetActive(false);
        homeScreen.SetActive(false);
        GUICamera.SetActive(false);
        homeAvatar.SetActive(false);
        playerAvatar.SetActive(false);
        opponentAvatar.SetActive(false);
        AvatarRotation.instance.DontAllowPlayerRotion();
    }

    /// <summary>
    /// Like Off3DGUI, but leaves homeAvatar active and does not change AvatarRotation.
    /// </summary>
    public void Off3DGUIFromGear()
    {
        CanvasObject.SetActive(false);
        homeScreen.SetActive(false);
        GUICamera.SetActive(false);
        playerAvatar.SetActive(false);
        opponentAvatar.SetActive(false);
    }

    /// <summary>
    /// Hides the player avatar and both balls, then shows the avatar with the ball for the
    /// profile's hand; any hand other than Left counts as right.
    /// </summary>
    public void SetPlayerAvatarHand()
    {
        ResetHomeAndPlayerAvatar();
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingHand == PlayerStats.HandType.Left)
        {
            SetPlayerLeftMaleFemale();
        }
        else
        {
            SetPlayerRightMaleFemale();
        }
    }

    /// <summary>
    /// Turns off the player avatar and both of its balls; a second call changes nothing.
    /// </summary>
    private void ResetHomeAndPlayerAvatar()
    {
        avatarPlayer.SetActive(false);
        avatarPlayer.SetActive(false);
        avatarPlayer.SetActive(false);
        avatarPlayer.SetActive(false);
        avatarPlayerRightBall.SetActive(false);
        avatarPlayerLeftBall.SetActive(false);
        avatarPlayerRightBall.SetActive(false);
        avatarPlayerLeftBall.SetActive(false);
        avatarPlayerRightBall.SetActive(false);
        avatarPlayerLeftBall.SetActive(false);
        avatarPlayerRightBall.SetActive(false);
        avatarPlayerLeftBall.SetActive(false);
    }

    /// <summary>
    /// Shows the avatar with its left ball and plays HomeAvatarLeft; both gender branches end on
    /// the same Animator.
    /// </summary>
    private void SetPlayerLeftMaleFemale()
    {
        if (DailyBonusPrefabScript.instance.GetCurrentSelectedGender() == GenderType.FEMALE)
        {
            avatarPlayer.SetActive(true);
            avatarPlayer.SetActive(true);
            avatarPlayerLeftBall.SetActive(true);
            avatarPlayerLeftBall.SetActive(true);
            playerFemaleAnimator.Play("HomeAvatarLeft");
            playerFemaleAnimator.Play("HomeAvatarLeft");
        }
        else
        {
            avatarPlayer.SetActive(true);
            avatarPlayer.SetActive(true);
            avatarPlayerLeftBall.SetActive(true);
            avatarPlayerLeftBall.SetActive(true);
            playerMaleAnimator.Play("HomeAvatarLeft");
            playerMaleAnimator.Play("HomeAvatarLeft");
        }
    }

    /// <summary>
    /// Right-hand counterpart of SetPlayerLeftMaleFemale, playing HomeAvatarRight.
    /// </summary>
    private void SetPlayerRightMaleFemale()
    {
        if (DailyBonusPrefabScript.instance.GetCurrentSelectedGender() == GenderType.FEMALE)
        {
            avatarPlayer.SetActive(true);
            avatarPlayer.SetActive(true);
            avatarPlayerRightBall.SetActive(true);
            avatarPlayerRightBall.SetActive(true);
            playerFemaleAnimator.Play("HomeAvatarRight");
            playerFemaleAnimator.Play("HomeAvatarRight");
        }
        else
        {
            avatarPlayer.SetActive(true);
            avatarPlayer.SetActive(true);
            avatarPlayerRightBall.SetActive(true);
            avatarPlayerRightBall.SetActive(true);
            playerMaleAnimator.Play("HomeAvatarRight");
            playerMaleAnimator.Play("HomeAvatarRight");
        }
    }

    /// <summary>
    /// Opponent version of SetPlayerAvatarHand, using RivalProfile's hand and the opponent gender.
    /// </summary>
    private void SetOpponentAvatarHand()
    {
        ResetOpponentAvatar();

        if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Left)
        {
            SetOpponentLeftMaleFemale();
        }
        else
        {
          
            SetOpponentRightMaleFemale();
            
        }
    }

    /// <summary>
    /// Turns off the opponent avatar and both of its balls before an opponent pose is applied.
    /// </summary>
    private void ResetOpponentAvatar()
    {
        avatarOpp.SetActive(false);
        avatarOpp.SetActive(false);
        avatarOppRightBall.SetActive(false);
        avatarOppLeftBall.SetActive(false);
        avatarOppRightBall.SetActive(false);
        avatarOppLeftBall.SetActive(false);
    }
    
    /// <summary>
    /// Shows the opponent with its left ball and plays HomeAvatarLeft.
    /// </summary>
    private void SetOpponentLeftMaleFemale()
    {
        if (DailyBonusPrefabScript.instance.GetCurrentOppSelectedGender() == GenderType.FEMALE)
        {
            avatarOpp.SetActive(true);
            avatarOppLeftBall.SetActive(true);
            opponentFemaleAnimator.Play("HomeAvatarLeft");
        }
        else
        {
            avatarOpp.SetActive(true);
            avatarOppLeftBall.SetActive(true);
            opponentMaleAnimator.Play("HomeAvatarLeft");
        }
    }

    /// <summary>
    /// Shows the opponent with its right ball and plays HomeAvatarRight.
    /// </summary>
    private void SetOpponentRightMaleFemale()
    {
        if (DailyBonusPrefabScript.instance.GetCurrentOppSelectedGender() == GenderType.FEMALE)
        {
            avatarOpp.SetActive(true);
            avatarOppRightBall.SetActive(true);
            opponentFemaleAnimator.Play("HomeAvatarRight");
        }
        else
        {
            avatarOpp.SetActive(true);
            avatarOppRightBall.SetActive(true);
            opponentMaleAnimator.Play("HomeAvatarRight");
        }
    }
}
