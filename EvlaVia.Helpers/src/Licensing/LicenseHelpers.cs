using System;
using System.IO;

namespace EvlaVia.Helpers.Licensing
{
    /// <summary>
    /// The local licence file: the licence server's last answer (JSON LicenseConfig), or an older file's serial key,
    /// kept in the AppData folder that updates leave in place.
    /// </summary>
    public static class LicenseHelpers
    {
        private static readonly string LicenseFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppData");

        private static string LicenseFile => Path.Combine(LicenseFolder, "License.dat");

        // An installation of the support team holds an admin licence file and picks the customer to activate.
        private static string AdminLicenseFile => Path.Combine(LicenseFolder, "AdminLicense.dat");

        public static bool IsLicenseFileExists()
        {
            return File.Exists(LicenseFile);
        }

        public static bool IsAdminLicense()
        {
            return File.Exists(AdminLicenseFile);
        }

        public static string GetLicenseInfo()
        {
            return File.ReadAllText(LicenseFile).Trim();
        }

        public static void WriteLicenseInfo(string license)
        {
            Directory.CreateDirectory(LicenseFolder);
            File.WriteAllText(LicenseFile, license);
        }
    }
}
