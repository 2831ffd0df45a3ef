/*
 * Copies EvlaViaDynaChangeRules.dll at startup from the application's base directory into the DLL
 * folder stored in system settings.
 */
using System;
using System.IO;
using EvlaVia.Configuration;
using EvlaVia.Common.Enums;
using EvlaVia.Prinetra.Library.Repository;

namespace EvlaVia.Prinetra.Library
{
    public class PrinetraManager
    {
        private SystemSettingRepository systemSettingRepository = new SystemSettingRepository();

        public void Startup()
        {
            string dllDirPath = systemSettingRepository.GetDLLFolderPath();
            string exeDirFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\EvlaViaDynaChangeRules.dll";
            string dllFilePath = dllDirPath + "\\EvlaViaDynaChangeRules.dll";
            // A blank configured folder, a folder missing on disk or no source DLL beside the
            // executable each end startup quietly without copying.
            if (string.IsNullOrWhiteSpace(dllDirPath)) { return; }
            if (!Directory.Exists(dllDirPath)) { return; }

            if (!File.Exists(exeDirFilePath)) { return; }

            // An existing copy in the target folder is left in place, so a newer DLL beside the
            // executable does not replace it.
            if (!File.Exists(dllFilePath))
            {
                File.Copy(exeDirFilePath, dllFilePath, overwrite:true);
            }

            
        }
    }
}
