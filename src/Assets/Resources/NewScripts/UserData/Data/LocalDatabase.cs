/*
 * Writes default PlayerPrefs values when the app wakes, but only for keys that do not exist yet,
 * so values already saved on the device are never overwritten. The readonly strings are the
 * PlayerPrefs key names, and the private constants are the defaults for the tuning settings.
 * DeletSettings puts only those seven tuning keys back to their defaults and leaves the first-time
 * flags, volumes and user id as they are.
 */
using UnityEngine;

public class LocalDatabase : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, before any of the defaults are written.
	/// </summary>
	public static LocalDatabase instance;

	/// <summary>
	/// The spin guideline length is an int and is stored with SetInt, while the other guideline and
	/// oil defaults are floats stored with SetFloat, so each key has to be read back with the
	/// matching getter.
	/// </summary>
	private const int Default_Spin_Guideline_Legth = 12;
	private const float Default_Guideline_Legth = 1;
	private const float Default_Oil_Part_Position = -0.45f;

	/// <summary>
	/// Default minimum and maximum pairs for spin and power, written once under the matching key
	/// names below.
	/// </summary>
	private const float Min_User_Spin = 0.0f;
	private const float Max_User_Spin = 0.2f;
	private const float Min_User_Power = 0.09f;
	private const float Max_User_Power = 2;

	/// <summary>
	/// Key names as stored on the device; some differ from their field names, e.g.
	/// is_Launching_First_Time stores "isLaunchingFirstTime" and is_First_Time_Install stores
	/// "isFirstTimeGameInstall".
	/// </summary>
	public readonly string minUserSpin = "minUserSpin";
	public readonly string maxUserSpin = "maxUserSpin";

	public readonly string minUserPower = "minUserPower";
	public readonly string maxUserPower = "maxUserPower";

	public readonly string spinGuideLine = "spinGuideLine";
	public readonly string guideLine = "guideLine";
	public readonly string oilPart = "oilPart";

	/// <summary>
	/// On first seed, the first-time and permission flags start at 1, and terms-accepted starts at
	/// 0.
	/// </summary>
	public readonly string is_Launching_First_Time = "isLaunchingFirstTime";
	public readonly string is_Terms_And_Condition_Accepted = "is_Terms_And_Condition_Accepted";
	public readonly string is_First_Time_Dashboard = "isFirstTimeDashboard";
	public readonly string is_Jackpot_Giveup_First_Time = "isJackpotGiveupFirstTime";
	public readonly string is_Jackpot_Continue_First_Time = "isJackpotContinueFirstTime";
	public readonly string is_First_Time_Install = "isFirstTimeGameInstall";
	public readonly string is_FirstHourlyBonusPermission = "isFirstHourlyBonusPermission";
	public readonly string is_FirstJackpotPermission = "isFirstJackpotPermission";
	public readonly string is_FirstStarterPackPermission = "isFirstStarterPackPermission";
	public readonly string is_FirstLastWeekPermission = "isFirstLastWeekPermission";
	public readonly string is_PushNotificationPopUpShow = "isPushNotificationPopUpShow";

	//Sound
	public readonly string audioVolume = "audioVolume";
	/// <summary>
	/// Both volumes start at 1 and are stored as ints.
	/// </summary>
	public readonly string musicVolume = "musicVolume";

	public readonly string fileName = "framedatabase";

	void Awake()
	{
		instance = this;
		// Because of the HasKey check, defaults apply only on a fresh install or after the keys
		// have been removed, so values saved by an earlier run remain.
		if (!PlayerPrefs.HasKey (minUserSpin))
		{
			PlayerPrefs.SetFloat (minUserSpin, Min_User_Spin);
		}
		if (!PlayerPrefs.HasKey (maxUserSpin))
		{
			PlayerPrefs.SetFloat (maxUserSpin, Max_User_Spin);
		}

		if (!PlayerPrefs.HasKey (minUserPower))
		{
			PlayerPrefs.SetFloat (minUserPower, Min_User_Power);
		}
		if (!PlayerPrefs.HasKey (maxUserPower))
		{
			PlayerPrefs.SetFloat (maxUserPower, Max_User_Power);
		}
		if (!PlayerPrefs.HasKey (spinGuideLine))
		{
			PlayerPrefs.SetInt (spinGuideLine, Default_Spin_Guideline_Legth);
		}

		if (!PlayerPrefs.HasKey (guideLine))
		{
			PlayerPrefs.SetFloat (guideLine, Default_Guideline_Legth);
		}
		if (!PlayerPrefs.HasKey (oilPart))
		{
			PlayerPrefs.SetFloat (oilPart, Default_Oil_Part_Position);
		}
		if (!PlayerPrefs.HasKey (oilPart))
		{
			PlayerPrefs.SetFloat (oilPart, Default_Oil_Part_Position);
		}
		if (!PlayerPrefs.HasKey (audioVolume))
		{
			PlayerPrefs.SetInt (audioVolume, 1);
		}
		if (!PlayerPrefs.HasKey(musicVolume))
		{
			PlayerPrefs.SetInt(musicVolume, 1);
		}
		if (!PlayerPrefs.HasKey(is_Launching_First_Time))
		{
			PlayerPrefs.SetInt(is_Launching_First_Time, 1);
		}
		if (!PlayerPrefs.HasKey(is_First_Time_Dashboard))
		{
			PlayerPrefs.SetInt(is_First_Time_Dashboard, 1);
		}
		if (!PlayerPrefs.HasKey(is_First_Time_Dashboard))
		{
			PlayerPrefs.SetInt(is_First_Time_Dashboard, 1);
		}
		// The id is seeded with the text "Null" rather than left empty, so an unset id reads back
		// as that text.
		if(!PlayerPrefs.HasKey("myUserId"))
		{
			PlayerPrefs.SetString("myUserId", "Null");
		}
		if(!PlayerPrefs.HasKey(is_Terms_And_Condition_Accepted))
		{
			// Terms-accepted is the one flag seeded as 0, meaning not yet accepted.
			PlayerPrefs.SetInt(is_Terms_And_Condition_Accepted, 0);
		}
		if(!PlayerPrefs.HasKey(is_Jackpot_Giveup_First_Time))
		{
			PlayerPrefs.SetInt(is_Jackpot_Giveup_First_Time, 1);
		}
		if(!PlayerPrefs.HasKey(is_Jackpot_Continue_First_Time))
		{
			PlayerPrefs.SetInt(is_Jackpot_Continue_First_Time, 1);
		}
		if(!PlayerPrefs.HasKey(is_First_Time_Install))
		{
			PlayerPrefs.SetInt(is_First_Time_Install, 1);
		}
		if(!PlayerPrefs.HasKey(is_FirstHourlyBonusPermission))
		{
			PlayerPrefs.SetInt(is_FirstHourlyBonusPermission,1);
		}
		if(!PlayerPrefs.HasKey(is_FirstJackpotPermission))
		{
			PlayerPrefs.SetInt(is_FirstJackpotPermission,1);
		}
		if(!PlayerPrefs.HasKey(is_FirstStarterPackPermission))
		{
			PlayerPrefs.SetInt(is_FirstStarterPackPermission,1);
		}
		if(!PlayerPrefs.HasKey(is_FirstLastWeekPermission))
		{
			PlayerPrefs.SetInt(is_FirstLastWeekPermission,1);
		}
		if(!PlayerPrefs.HasKey(is_PushNotificationPopUpShow))
		{
			PlayerPrefs.SetInt(is_PushNotificationPopUpShow,1);
		}
	}

	/// <summary>
	/// Overwrites the current tuning values with the defaults whether or not they were changed,
	/// using the same types Awake uses, so later reads with the same getters still work.
	/// </summary>
	public void DeletSettings()
	{
		PlayerPrefs.SetFloat (minUserSpin, Min_User_Spin);
		PlayerPrefs.SetFloat (maxUserSpin, Max_User_Spin);

		PlayerPrefs.SetFloat (minUserPower, Min_User_Power);
		PlayerPrefs.SetFloat (maxUserPower, Max_User_Power);
		PlayerPrefs.SetInt (spinGuideLine, Default_Spin_Guideline_Legth);
		PlayerPrefs.SetFloat (guideLine, Default_Guideline_Legth);
		PlayerPrefs.SetFloat (oilPart, Default_Oil_Part_Position);
	}
}
