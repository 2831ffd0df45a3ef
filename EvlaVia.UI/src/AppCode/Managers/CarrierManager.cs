/*
 * Prepares the carrier integrations when the application starts. Start deletes stored carrier
 * matches for carriers outside the supported list, makes sure two SQLite ODBC data sources exist
 * and point at the application's database files, and then sets up each licensed carrier
 * application. Each carrier step checks a nullable license flag and reads its auto-start and map
 * options from the static Config. Every carrier initializer runs through RunCarrierInit, so an
 * exception in one is logged and the later carriers are still set up.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Helpers;
using System;
using System.Linq;

namespace EvlaVia.UI.AppCode.Managers
{
    #region CarrierManager
    public class CarrierManager
    {
        public CarrierManager()
        {
        }
        /// <summary>
        /// Runs in a fixed order: clean up matches for unsupported carriers, then create or repoint
        /// the DSNs, then initialize the carriers.
        /// </summary>
        public void Start()
        {
            CarrierMatchesRepository matchRepo = new CarrierMatchesRepository();
            matchRepo.DeleteCarrierMatchForUnSupportedCarriers(AppUtility.GetSupportedCarriers());
            CreateDSNs();
            InitializeAndAutoStartCarriersApp();
        }
        /// <summary>
        /// Initialize EvlaVia Carrier Application
        /// For autostartup and map intialization
        /// </summary>
        public void InitializeAndAutoStartCarriersApp()
        {
            // Carriers are set up in the order UPS, FedEx, USPS, SpeeDee, DHL, and each call is
            // wrapped so that a failure in one does not skip the others.
            RunCarrierInit(InitializeUPSWS);
            RunCarrierInit(InitializeFedEx);
            RunCarrierInit(InitializeUsps);
            RunCarrierInit(InitializeSpeeDee);
            RunCarrierInit(InitializeDhl);
        }

        /// <summary>
        /// Catches any exception thrown by the delegate and logs it under the
        /// InitliazeAndAutoStartCarriersApp tag without rethrowing, so the caller never sees the
        /// failure.
        /// </summary>
        private void RunCarrierInit(Action init)
        {
            try
            {
                init();
            }
            catch (Exception ex)
            {
                EvlaVia.Helpers.LogHelper.LogMessage(ex.ToString(), "", "InitliazeAndAutoStartCarriersApp");
            }
        }

        private void InitializeUPSWS()
        {
            // A null license flag is treated the same as false, and the carrier is skipped.
            if (Config.License.HasUPS == null)
                return;
            if (!Config.License.HasUPS.Value)
                return;
            // Passes the auto-start, don't-overwrite-maps and deactivate-weight options straight
            // from Config.
            EvlaVia.Helpers.UPS.UpsUtils.InitializeAndStartUpsWS(Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartUPSWorldship,
                Config.SystemSetup.AdminOptions.CarrierOptions.DontOverwriteCarrierMaps, Config.SystemSetup.AdminOptions.CarrierOptions.IsDeActivateWeightInUPSMap);
        }

        private void InitializeUsps()
        {
            if (Config.License.HasUSPStampDotCom == null)
                return;

            if (!Config.License.HasUSPStampDotCom.Value)
                return;

            // Both the Endicia and the Stamps.com maps are initialized whichever USPS application
            // is selected; only the start call below depends on that choice.
            EvlaVia.Helpers.Carriers.Endicia.EndiciaUtils.MapInitializer(Config.SystemSetup.AdminOptions.CarrierOptions.DontOverwriteCarrierMaps);
            EvlaVia.Helpers.StampsDotCom.StampsUtils.MapInitializer(Config.SystemSetup.AdminOptions.CarrierOptions.DontOverwriteCarrierMaps);

            // The configured CarrierApp string is compared with the Endicia enum name, so any
            // other value, including an empty one, starts Stamps.com.
            if (Config.Carrier.USPS.SpecialService.General.CarrierApp == Carriers.Endicia.ToString())
            {
                EvlaVia.Helpers.Carriers.Endicia.EndiciaUtils.StartEndicia(Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartUSPS);
                // A blank window title is replaced with a default and written back into Config for
                // later readers.
                if (string.IsNullOrWhiteSpace(Config.Carrier.USPS.SpecialService.General.EndiciaWindowTitle))
                    Config.Carrier.USPS.SpecialService.General.EndiciaWindowTitle = "Endicia Professional";
            }
            else
            {
                EvlaVia.Helpers.StampsDotCom.StampsUtils.StartStamps(Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartUSPS);
                if (string.IsNullOrWhiteSpace(Config.Carrier.USPS.SpecialService.General.StampsWindowTitle))
                    Config.Carrier.USPS.SpecialService.General.StampsWindowTitle = "Stamps.com Pro";
            }            
        }

        private void InitializeFedEx()
        {
            if (Config.License.HasFedEx == null)
                return;
            if (!Config.License.HasFedEx.Value)
                return;

            // Starts from the configured auto-start option; the site lookup below can only turn it
            // off, never on.
            bool autoStart = Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartFedExShipManager;

            CountryCodeRepository countryCodeRepository = new CountryCodeRepository();
            // Finds the site matching this PC's CustomerSiteId; if there is no site or its country
            // code is not found, the configured auto-start value stands.
            var site = Config.License.CustomerSites.FirstOrDefault(p => p.CustomerSiteId == Config.License.CustomerPC.CustomerSiteId);
            if (site != null)
            {
                var countryCode = site.CountryCode;
                var locationCountry = countryCodeRepository.GetCountryCode(countryCode);
                if (locationCountry != null)
                {
                    // Only an explicit true disables auto-start for that country.
                    if (locationCountry.IsFedExAlt == true)
                        autoStart = false;
                }
            }
            EvlaVia.Helpers.Fedex.FedExUtils.InitializeAndStartUpFedExShipManager(autoStart,
                Config.SystemSetup.AdminOptions.CarrierOptions.DontOverwriteCarrierMaps,
                Config.SystemSetup.AdminOptions.CarrierOptions.IsUtilizeSenderAddressInFedExMap);
        }

        private void InitializeSpeeDee()
        {
            if (Config.License.HasSpeeDee == null)
                return;
            if (!Config.License.HasSpeeDee.Value)
                return;
            // SpeeDee gets an auto-start flag and a program path but no map option.
            EvlaVia.Helpers.SpeeDee.SpeeDeeUtils.StartUpSpeeDee(Config.SystemSetup.AdminOptions.AutoStartup.IsAutoSpeeDee,
                Config.SystemSetup.AdminOptions.AutoStartup.SpeeDeePath);
        }

        private void InitializeDhl()
        {
            if (Config.License.HasDHL == null)
                return;
            if (!Config.License.HasDHL.Value)
                return;
            // DHL takes its program path from the DHL carrier settings rather than from
            // AutoStartup.
            EvlaVia.Helpers.DHL.DhlUtils.InitializeAndStartUpDhl(Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartDHLEasyShip,
                Config.Carrier.DHL.GeneralSetup.ApplicationSettings.DhlPath,
                Config.SystemSetup.AdminOptions.CarrierOptions.DontOverwriteCarrierMaps);
        }

        /// <summary>
        /// For each of the two DSNs, the DSN is created only when missing, but SetValidPath runs
        /// every time, so an existing DSN is also pointed at the database under the current base
        /// directory.
        /// </summary>
        private void CreateDSNs()
        {
            string dsn = "EvlaViaIn_SQLite";
            string dbPath = AppDomain.CurrentDomain.BaseDirectory + "\\AppData\\SQLite\\EvlaVia_In.db3";

            if (!EvlaVia.Helpers.OdbcUtils.IsDsnExist(dsn))
            {
                EvlaVia.Helpers.OdbcUtils.CreateSQLiteDsn(dsn, dbPath);
            }
            EvlaVia.Helpers.OdbcUtils.SetValidPath(dsn, dbPath);

            dsn = "EvlaViaOut_SQLite";
            dbPath = AppDomain.CurrentDomain.BaseDirectory + "\\AppData\\SQLite\\EvlaVia_Out.db3";
            if (!EvlaVia.Helpers.OdbcUtils.IsDsnExist(dsn))
            {
                EvlaVia.Helpers.OdbcUtils.CreateSQLiteDsn(dsn, dbPath);
            }
            EvlaVia.Helpers.OdbcUtils.SetValidPath(dsn, dbPath);
        }
    }
    #endregion
}
