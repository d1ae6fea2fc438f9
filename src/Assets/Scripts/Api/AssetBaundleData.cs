using System;

namespace Com.Quavovel.Bowling.Api
{
    // Where the server keeps the asset bundles (DashboardInfo.AssetBundleData).
    [Serializable]
    public class AssetBaundleData
    {
        public string AllGearsURL;
        public string AIURL;
        public string AIExtensionURL;
        public string BowlingDataURL;
    }
}
