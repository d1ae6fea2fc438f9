using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Common;
using Com.Quavovel.Bowling.Data;
using com.quavovel.util;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// Base for timers that read server time strings from the profile and show countdowns.
    /// </summary>
    public class HourlyBonus : MonoBehaviour
    {
        // For the daily timers that derive from this (jackpot, packs, cleaning machine): their start times are kept in
        // the profile as server time in this format.
        protected const string ServerTimeFormat = "MM-dd-yyyy HH:mm:ss";

        protected static bool ReadServerTime(string time, out System.DateTime result)
        {
            // The exact invariant format comes first, so month-first order does not depend on
            // device culture. Otherwise it falls back to culture-based parsing. A null string
            // fails both and returns false.
            return System.DateTime.TryParseExact(time, ServerTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result)
                || System.DateTime.TryParse(time, out result);
        }

        // The server's time now (FindLatestServerTime counts it on), else the profile's, else the device's.
        protected static System.DateTime ServerTimeNow()
        {
            System.DateTime now;
            if (ReadServerTime(FindLatestServerTime.latestTimeFromServer, out now) || ReadServerTime(DashboardManager.Instance.dashboardInfo.ServerTime, out now))
            {
                return now;
            }
            // The device fallback is UTC. Parsed server strings come back with an unspecified
            // Kind.
            return System.DateTime.UtcNow;
        }

        protected static string DayTimeFormat(double seconds)
        {
            // Negative values clamp to 0 and fractions are dropped. Hours do not wrap at 24, e.g.
            // 90061 seconds gives "25:01:01".
            System.TimeSpan t = System.TimeSpan.FromSeconds(System.Math.Max(0, (int)seconds));
            return string.Format("{0:00}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds);
        }
    }

}
