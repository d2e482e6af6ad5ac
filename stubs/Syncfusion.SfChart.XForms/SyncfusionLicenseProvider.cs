// Stand-in for Syncfusion.Licensing.SyncfusionLicenseProvider. RegisterLicense only records the
// string it is given; it validates nothing and makes no key.
using System.Collections.Generic;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static List<string> RegisteredLicenses { get; } = new List<string>();

        public static void RegisterLicense(string licenseKey)
        {
            RegisteredLicenses.Add(licenseKey);
        }
    }
}
