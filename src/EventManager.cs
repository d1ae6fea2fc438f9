/*
 * Acts as a static hub of parameterless events, plus one event that carries an item id, for
 * gameplay, UI, recording, sound, ball, arena and friend-list code. Each event has its own raise
 * method, so callers need no reference to the subscribers. Every raise method skips the call when
 * nothing is subscribed; otherwise it runs the handlers synchronously, in subscription order. The
 * mute methods also save the choice to PlayerPrefs and to the sound controller. Five static flags
 * form a loading gate: each load callback sets one flag, and whichever call completes the set
 * deactivates the loading canvas.
 */
using UnityEngine;
using System.Collections;

using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Network;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;

/// <summary>
/// it contain main events that are happening during gameplay
/// but it is only going to use these mentioned events i C# files
///
/// it is not manage all events
/// which ever need to fire event use that script and fire the that events
/// </summary>
public class EventManager : MonoBehaviour
{
	/// <summary>
	/// Every delegate type here is parameterless except PurchasedItemAction, so handlers receive no
	/// data and must read any state they need from elsewhere.
	/// </summary>
	public delegate void PinAction ();
	public static event PinAction OnPinReadyMode;
	public static event PinAction OnPinRunningMode;
	public static event PinAction OnPinCheckForReset;
	public static event PinAction OnPinResetAll;
	public static event PinAction OnPinSetMassIncrease;
	public static event PinAction OnPinSetMassDecrease;
	public static event PinAction OnPinSetFallen;
	public static event PinAction OnPinSetFallenCheck;
	public static event PinAction OnIncreaseWeight;
	public static event PinAction OnDecreaseWeight;
	public static event PinAction OnChangeWeight;

	public delegate void GameRecordAction ();
	public static event GameRecordAction OnStartRecording;
	public static event GameRecordAction OnRecordingCompleted;
	public static event GameRecordAction OnRecordingClear;
	public static event GameRecordAction OnPlayRecordingForward;
	public static event GameRecordAction OnPlayRecordingBackward;
	public static event GameRecordAction OnPlayRecordingCompleted;

	public delegate void CustomUIAction ();
	public static event CustomUIAction OnBallSelection;
	public static event CustomUIAction OnControlSelection;
	public static event CustomUIAction OnSpinGuidelineSelection;
	public static event CustomUIAction OnSetDefault;

	public delegate void CustomLog ();
	public static event CustomLog OnCLog;

	public delegate void ArenaCardSelection ();
	public static event ArenaCardSelection OnSelectedArenaCard;

	public delegate void SoundAction ();
	public static event SoundAction OnAudioMute;
	public static event SoundAction OnAudioUnmute;
	public static event SoundAction OnMusicMute;
	public static event SoundAction OnMusicUnmute;

    public delegate void BallAction ();
    public static event BallAction OnUseBall;
    public static event BallAction OnLevelUpUnlockBall;
    public static event BallAction OnRefreshBall;

    public delegate void SelectArenaAction();
    public static event SelectArenaAction OnGoToFindRival;
    public static event SelectArenaAction UpdateArenaCard;

    public delegate void PurchasedItemAction(string itemID);
    public static event PurchasedItemAction OnItemPurchasedComplete;

    public delegate void FBAction();
    public static event FBAction OnCaneledReEnable;
    public static event FBAction OnDownloadCanceledProfilePic_UsingApp;
    public static event FBAction OnDownloadCanceledProfilePic_Inviteable;
    public static event FBAction OnDownloadCompleted_UsingApp;
    public static event FBAction OnDownloadCompleted_Inviteable;

    public static event FBAction OnFriendElementProfilePicRefresh;

    /// <summary>
    /// Set in Awake, so with more than one EventManager in a scene the one whose Awake runs last
    /// wins. Only the shop coroutine methods near the end need an instance; every other member is
    /// static.
    /// </summary>
    public static EventManager instance;
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// All raise methods below follow this pattern. With no subscribers the event field is null and
    /// the call is skipped. A handler that throws stops the remaining handlers, and the exception
    /// reaches the caller.
    /// </summary>
    public static void RefreshProfilePics()
    {
        if (OnFriendElementProfilePicRefresh!=null)
        {
            OnFriendElementProfilePicRefresh();
        }
    }

    public static void CancelReEnableTimer()
    {
        if (OnCaneledReEnable != null)
            OnCaneledReEnable();
    }

    public static void CancelDownloadProfilePic_UsingApp()
    {
        if (OnDownloadCanceledProfilePic_UsingApp != null)
            OnDownloadCanceledProfilePic_UsingApp();
    }

    public static void CancelDownloadProfilePic_Inviteable()
    {
        if (OnDownloadCanceledProfilePic_Inviteable != null)
            OnDownloadCanceledProfilePic_Inviteable();
    }

    public static void DownloadCompletedProfilePic_UsingApp()
    {
        if (OnDownloadCompleted_UsingApp != null)
            OnDownloadCompleted_UsingApp();
    }

    public static void DownloadCompletedProfilePic_Inviteable()
    {
        if (OnDownloadCompleted_Inviteable != null)
            OnDownloadCompleted_Inviteable();
    }

    /// <summary>
    /// Forwards itemID unchanged to every subscriber; a null or empty id is not checked here.
    /// </summary>
    public static void PurchasedItemActionComplete(string itemID)
    {
        if (OnItemPurchasedComplete != null)
            OnItemPurchasedComplete(itemID);
    }

	/// <summary>
	/// Raises OnGoToFindRival, and no other method in this class raises that event.
	/// </summary>
	public static void SkipActionOnOutOfCharge()
    {
        if (OnGoToFindRival != null)
            OnGoToFindRival();
    }

	public static void OnCustomLog()
	{
		if (OnCLog != null)
			OnCLog();
	}

    public static void UpdateAllArenaCard()
    {
        if (UpdateArenaCard != null)
            UpdateArenaCard();
    }

    /// <summary>
    /// This delegate and event are declared next to their single raise method, apart from the
    /// grouped declarations at the top.
    /// </summary>
    public delegate void ParticleDestroy ();
	public static event ParticleDestroy OnClose;
	public static void ParticleDestroyOnClosed()
	{
		if (OnClose != null)
			OnClose ();
	}

	public delegate void LevelXpFilling ();
	public static event LevelXpFilling XPClose;
	public static void LevelXpFillingClaim()
	{
		if (XPClose != null)
			XPClose ();
	}

    public static void BallEnableMode()
    {
        if (OnLevelUpUnlockBall != null)
            OnLevelUpUnlockBall();
    }

    public static void OnSelectBallToUse()
    {
        if (OnUseBall != null)
            OnUseBall();
    }

    public static void OnBallRefresh()
    {
        if (OnRefreshBall != null)
            OnRefreshBall();
    }

	public static void OnBallSelected()
	{
		if (OnBallSelection != null)
			OnBallSelection();
	}

	public static void OnArenaCardSelected()
	{
		if (OnSelectedArenaCard != null)
			OnSelectedArenaCard();
	}

	public static void OnBallControlSelected ()
	{
		if (OnControlSelection != null)
			OnControlSelection();
	}

	public static void OnBallSpinGuidelineSelected ()
	{
		if (OnSpinGuidelineSelection != null)
			OnSpinGuidelineSelection();
	}

	public static void OnSetBallDefault ()
	{
		if (OnSetDefault != null)
			OnSetDefault();
	}

	/// <summary>
	/// Pin events are broadcast to all subscribers at once; this class keeps no pin state of its
	/// own.
	/// </summary>
	public static void PinReadyMode ()
	{
		if (OnPinReadyMode!= null)
			OnPinReadyMode ();
	}

	public static void PinRunningMode ()
	{
		if (OnPinRunningMode!= null)
			OnPinRunningMode ();
	}

	public static void OnPinCheckForResetMode ()
	{
		if (OnPinCheckForReset!= null)
			OnPinCheckForReset ();
	}

	public static void OnPinCheckForResetAll ()
	{
		if (OnPinResetAll!= null)
			OnPinResetAll ();
	}

	public static void OnPinSetMassIncreaseMode ()
	{
		if (OnPinSetMassIncrease!= null)
			OnPinSetMassIncrease ();
	}

	public static void OnPinSetMassDecreaseMode ()
	{
		if (OnPinSetMassDecrease!= null)
			OnPinSetMassDecrease ();
	}

	public static void OnPinSetFallenMode ()
	{
		if (OnPinSetFallen!= null)
			OnPinSetFallen ();
	}

	public static void OnPinSetFallenCheckMode ()
	{
		if (OnPinSetFallenCheck!= null)
			OnPinSetFallenCheck ();
	}

	public static void OnIncreaseWeightMode ()
	{
		if (OnIncreaseWeight!= null)
			OnIncreaseWeight ();
	}

	public static void OnDecreaseWeightMode ()
	{
		if (OnDecreaseWeight!= null)
			OnDecreaseWeight ();
	}

	public static void OnChangeWeightMode ()
	{
		if (OnChangeWeight!= null)
			OnChangeWeight ();
	}

	/// <summary>
	/// The recording raise methods carry no data, so any recording state lives with the
	/// subscribers.
	/// </summary>
	public static void StartGameRecording ()
	{
		if (OnStartRecording!= null)
			OnStartRecording ();
	}

	public static void StopPlayRecording ()
	{
		if (OnPlayRecordingCompleted!= null)
			OnPlayRecordingCompleted ();
	}

	public static void StopGameRecordingOnCompleted ()
	{
		if (OnRecordingCompleted!= null)
			OnRecordingCompleted ();
	}

	public static void ClearRecording ()
	{
		if (OnRecordingClear!= null)
			OnRecordingClear ();
	}

	public static void PlayRecordingForward ()
	{
		if (OnPlayRecordingForward!= null)
			OnPlayRecordingForward ();
	}

	public static void PlayRecordingBackward ()
	{
		if (OnPlayRecordingBackward!= null)
			OnPlayRecordingBackward();
	}

	/// <summary>
	/// Handlers run before the PlayerPrefs write and the SoundController flag change, so a handler
	/// that reads SoundController.instance.muteAudio still sees the old value.
	/// LocalDatabase.instance and SoundController.instance are used without a check, so both must
	/// exist. The stored value is 0 for muted and 1 for unmuted.
	/// </summary>
	public static void MuteAudio ()
	{
		if (OnAudioMute!= null)
			OnAudioMute ();

		PlayerPrefs.SetInt (LocalDatabase.instance.audioVolume, 0);
		SoundController.instance.muteAudio = true;
	}
	public static void UnmuteAudio ()
	{
		if (OnAudioUnmute != null)
			OnAudioUnmute ();

		PlayerPrefs.SetInt (LocalDatabase.instance.audioVolume, 1);
		SoundController.instance.muteAudio = false;
	}

	/// <summary>
	/// Uses the same order and preconditions as MuteAudio, applied to the music key and the
	/// muteMusic flag.
	/// </summary>
	public static void MuteMusic ()
	{
		if (OnMusicMute!= null)
			OnMusicMute ();

		PlayerPrefs.SetInt (LocalDatabase.instance.musicVolume, 0);
		SoundController.instance.muteMusic = true;
	}
	public static void UnmuteMusic ()
	{
		if (OnMusicUnmute != null)
			OnMusicUnmute ();

		PlayerPrefs.SetInt (LocalDatabase.instance.musicVolume, 1);
		SoundController.instance.muteMusic = false;
	}

	/// <summary>
	/// Loading gate flags, all false until their callbacks run. Nothing in this class clears them,
	/// so once all five are true, each further call to one of the five callbacks runs
	/// StartShowingGameplayScene again.
	/// </summary>
	public static bool shopLoaded, gameplaySceneLoaded, defaultSceneLoaded, arenaLoaded, ftueChecked;
	/// <summary>
	/// Example: if shop, default scene, arena and FTUE are already flagged, this call sets the last
	/// flag, IsAllLoaded returns true and the canvas is deactivated. If this call arrives earlier,
	/// it only sets its flag.
	/// </summary>
	public static void OnGameplaySceneLoaded()
	{
		gameplaySceneLoaded = true;
		if (IsAllLoaded())
		{
			StartShowingGameplayScene();
		}
	}

	public static void OnDefaultSceneLoaded()
	{
		defaultSceneLoaded = true;
		if (IsAllLoaded())
		{
			StartShowingGameplayScene();
		}
	}

	public static void OnFTUEChecked()
	{
		ftueChecked = true;
		if (IsAllLoaded())
		{
			StartShowingGameplayScene();
		}
	}

	public static void OnShopLoaded()
	{
		shopLoaded = true;
		if (IsAllLoaded())
		{
			StartShowingGameplayScene();
		}
	}

	public static void OnArenaLoaded()
	{
		arenaLoaded = true;
		if (IsAllLoaded())
		{
			StartShowingGameplayScene();
		}
	}

	/// <summary>
	/// Unity's implicit object check skips the deactivate call when the canvas instance is unset or
	/// destroyed.
	/// </summary>
	static void StartShowingGameplayScene()
	{
		if (CanvasBowlingChamp.instance) CanvasBowlingChamp.instance.Deactivate();
		Debug.Log("StartShowingGameplayScene");
	}

	/// <summary>
	/// Static, so once it is set the permission request is not repeated by later runs of the
	/// coroutine from any instance.
	/// </summary>
	static bool isShownNativePopup = false;

	/// <summary>
	/// Stopping the coroutine by name before starting it restarts it rather than running two
	/// copies. If starting throws, the shop is still reported as loaded so the loading gate can
	/// complete.
	/// </summary>
	public void InitializeShopAndPushNotificationPopup()
	{
		Debug.Log("InitializeShopAndPushNotificationPopup");
		try{
			StopCoroutine("WaitAndInitializeShopAndPushNotificationPopup");
			StartCoroutine("WaitAndInitializeShopAndPushNotificationPopup");
		}
		catch(System.Exception)
		{
			OnShopLoaded();
		}
	}

	IEnumerator WaitAndInitializeShopAndPushNotificationPopup()
	{
		Debug.Log("IEnumerator InitializeShopAndPushNotificationPopup");
		// Opens and configures the shop screen, then waits until the end of the frame before
		// closing it again.
		OnInitalize();
		yield return new WaitForEndOfFrame();
		ShopScreen.instance.OnInitializationCloseOnShop();
		// Reported after the close, so the gate cannot pass before the shop has gone through its
		// set-up.
		OnShopLoaded();
		// Prompts only when TotalMatches is at least 1 and no prompt has been requested yet. For
		// example, TotalMatches 0 ends the coroutine here, while 3 waits 2.5 seconds and then
		// asks.
		if(DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches >= 1 && !isShownNativePopup)
		{
			yield return new WaitForSeconds(2.5f);
			Debug.Log("popup enable");
			NetworkManager.instance.askForNotificationPermission();
			// Stores 0 under the push notification popup key after asking, then sets the static
			// flag so the request is not made again.
			PlayerPrefs.SetInt (LocalDatabase.instance.is_PushNotificationPopUpShow, 0);
			isShownNativePopup = true;
		}
	}

	/// <summary>
	/// Activates the shop screen object, switches the UI to the full shop and the ball upgrade
	/// view, then runs the shop's ball-click initialisation. The three bool arguments are passed
	/// exactly as written.
	/// </summary>
	public void OnInitalize()
	{
		if(ClassReferencesData.instance.shopScreen) ClassReferencesData.instance.shopScreen.SetActive(true);
		ClassReferencesUIModel.instance.uIcontrollerScript.FullShopScreen();
		ClassReferencesUIModel.instance.uIcontrollerScript.OnIntializeShowBallUpgradeScreen(true,false,false);
		ClassReferencesData.instance.shopScreen.GetComponent<ShopScreen>().OnInitializeOnBallClick();
	}

	/// <summary>
	/// Returns true only when all five flags are set; any single false flag gives false.
	/// </summary>
	public static bool IsAllLoaded()
	{
		if(shopLoaded && gameplaySceneLoaded && defaultSceneLoaded && arenaLoaded && ftueChecked)
		{
			return true;
		}
		return false;
	}

}
