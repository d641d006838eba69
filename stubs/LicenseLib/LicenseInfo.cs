// Stands in for LicenseInfo and ProductOptions of LicenseLib, the licence library of the program,
// which can't be had. No licence key exists here, so LicenseInfo never grants one: IsValid is
// always false and the licence holder's name and e-mail are empty.
using System;

namespace LicenseLib
{
    public sealed class LicenseInfo
    {
        static readonly LicenseInfo s_Instance = new LicenseInfo();

        LicenseInfo()
        {
        }

        public static LicenseInfo Instance
        {
            get { return s_Instance; }
        }

        public bool IsValid
        {
            get { return false; }
        }

        public string Name
        {
            get { return string.Empty; }
        }

        public string Email
        {
            get { return string.Empty; }
        }
    }

    /// <summary>The parts of the program a licence can cover.</summary>
    public enum ProductOptions
    {
        Standard,
        InfluenceMap,
        InflationMap,
        MarketMap,
        BeaconManager,
        MarketInternalsChecker,
        RelativityPanel,
        RelativityPanelAccess,
        Market_Breadth_Readings
    }
}
