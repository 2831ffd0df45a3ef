using EvlaVia.Common.Models;
using System;
using System.IO;

namespace EvlaVia.Helpers.AutoUpdater
{
    public class AutoUpdaterHelper
    {
        /// <summary>Where EvlaVia.AutoUpdater.exe runs from, outside the install folder that it replaces.</summary>
        public static string EvlaViaAutoUpdaterFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "EvlaVia", "AutoUpdater");

        /// <summary>The new version, unpacked; the updater archives the install beside it.</summary>
        public static string EvlaViaTempFolder = Path.Combine(EvlaViaAutoUpdaterFolder, "Temp");

        /// <summary>The latest release from the EvlaViaCentral web API; Message holds its file path under EvlaViaSoftwareURL.</summary>
        public ServiceResponse GetLatestRelease()
        {
            return ApiHelper.Get(null, "api/AutoUpdaterApi/GetLatestRelease");
        }
    }
}
