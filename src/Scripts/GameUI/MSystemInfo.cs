using System.Globalization;

namespace com.quavovel.util
{
    // What the device tells about itself.
    public static class MSystemInfo
    {
        // The device's country (two letters, e.g. "CA"), from its region setting.
        public static string CountryCode
        {
            get
            {
                try { return RegionInfo.CurrentRegion.TwoLetterISORegionName; }
                catch (System.ArgumentException) { return string.Empty; }
            }
        }
    }
}
