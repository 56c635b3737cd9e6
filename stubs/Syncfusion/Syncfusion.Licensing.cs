// Stand-in for Syncfusion.Licensing: registering a key registers nothing; the controls stay unlicensed.

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static void RegisterLicense(string licenseKey) { }
    }
}
