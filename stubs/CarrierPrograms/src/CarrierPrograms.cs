// Stand-in for the set-up of the carriers' Windows desktop programs (their install folders, registry entries and
// import/export map formats are not here): the members EvlaVia's start-up and carrier options call. A program is
// started only from a path the settings give; maps are left as the program has them.
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace EvlaVia.Helpers.Carriers
{
    internal static class CarrierProgram
    {
        /// <summary>Starts the program at the path when asked to and when it is not running yet.</summary>
        internal static void Start(bool autoStart, string programPath)
        {
            if (!autoStart || string.IsNullOrWhiteSpace(programPath) || !File.Exists(programPath))
            {
                return;
            }

            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(programPath)).Any())
            {
                return;
            }

            Process.Start(new ProcessStartInfo(programPath) { WorkingDirectory = Path.GetDirectoryName(programPath) });
        }
    }
}

namespace EvlaVia.Helpers.UPS
{
    public static class UpsUtils
    {
        public static void InitializeAndStartUpsWS(bool autoStart, bool dontOverwriteCarrierMaps, bool isDeActivateWeightInMap)
        {
        }

        /// <summary>The WorldShip folder; none is known here.</summary>
        public static bool GetUPSEnvironmentals(out string worldShipPath)
        {
            worldShipPath = null;
            return false;
        }

        public static void UpsDatInitializer(bool isDeActivateWeightInMap)
        {
        }
    }
}

namespace EvlaVia.Helpers.Fedex
{
    public static class FedExUtils
    {
        public static void InitializeAndStartUpFedExShipManager(bool autoStart, bool dontOverwriteCarrierMaps, bool isUtilizeSenderAddress)
        {
        }

        public static void GetFedExEnvironmentals()
        {
        }

        public static void FedExMapInitializer(bool isUtilizeSenderAddress)
        {
        }
    }
}

namespace EvlaVia.Helpers.Carriers.Endicia
{
    public static class EndiciaUtils
    {
        public static void MapInitializer(bool dontOverwriteCarrierMaps)
        {
        }

        public static void StartEndicia(bool autoStart)
        {
        }
    }
}

namespace EvlaVia.Helpers.StampsDotCom
{
    public static class StampsUtils
    {
        public static void MapInitializer(bool dontOverwriteCarrierMaps)
        {
        }

        public static void StartStamps(bool autoStart)
        {
        }
    }
}

namespace EvlaVia.Helpers.SpeeDee
{
    public static class SpeeDeeUtils
    {
        public static void StartUpSpeeDee(bool autoStart, string speeDeePath) => Carriers.CarrierProgram.Start(autoStart, speeDeePath);
    }
}

namespace EvlaVia.Helpers.DHL
{
    public static class DhlUtils
    {
        public static void InitializeAndStartUpDhl(bool autoStart, string dhlPath, bool dontOverwriteCarrierMaps) => Carriers.CarrierProgram.Start(autoStart, dhlPath);

        public static void CopyMaps(string dhlPath)
        {
        }
    }
}
