/// <summary>
/// String keys kept as static readonly fields in one class, so every caller uses the same spelling
/// of each key. Because they are static readonly rather than const, other assemblies read each
/// value at run time instead of copying the literal into their own compiled code.
/// </summary>
public class PrefsConsts
{
    public static readonly string LAST_DAILY_REWARD_LOCKER_OPENED = "LDRLO";

    public static readonly string FIRST_LAUNCH = "FIRST_LAUNCH_0";

    public static readonly string ACHIEVEMENT = "Achievement_Prefs";

    public static readonly string COURT = "COURT";

    public static readonly string MUSIC = "MUSIC";

    public static readonly string SOUND = "SOUND";

    public static readonly string POWERMETER = "POWERMETER";

    public static readonly string NOTIFICATION = "NOTIFICATION";

    public static readonly string FB = "FB";

    public static readonly string NOTIFICATION_PERMISSION = "NotificationPermission";

    public static readonly string SHOW_NOTIFICATION_POPUP = "NotificationPopup";

    public static readonly string NOTIFICATION_PERMISSION_COUNTER = "NotificationCounter";

    public static readonly string ASK_PERMISSION_CRED = "credNotificationPermission";
    public static readonly string ASK_PERMISSION_TOURNAMENT = "tournamentNotificationPermission";




}
