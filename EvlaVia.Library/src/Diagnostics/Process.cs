using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;

namespace EvlaVia.Library.Diagnostics
{
    /// <summary>
    /// The start-up check of the setup: the settings the shippers refuse to ship without, found before
    /// a shipment fails on them.
    /// </summary>
    public class Process
    {
        public List<Error> Errors { get; } = new List<Error>();

        public List<Warning> Warnings { get; } = new List<Warning>();

        /// <summary>Runs the check at start-up.</summary>
        public void Start()
        {
            ScanAllApplication();
        }

        /// <summary>Checks the settings of every carrier program the licence has.</summary>
        public void ScanAllApplication()
        {
            Errors.Clear();
            Warnings.Clear();

            var usps = Config.Carrier.USPS.SpecialService.General;
            bool hasUsps = Config.License.HasUSPStampDotCom == true;
            if (hasUsps && usps.CarrierApp == Carriers.Endicia.ToString() && string.IsNullOrWhiteSpace(usps.EndiciaWindowTitle))
                AddError("Endicia window title cannot be blank, please set its value in config manager.");
            if (hasUsps && usps.CarrierApp == Carriers.STAMPSDotCom.ToString() && string.IsNullOrWhiteSpace(usps.StampsWindowTitle))
                AddError("Stamps window title cannot be blank, please set its value in config manager.");

            var speeDee = Config.Carrier.SpeeDee.SpecialServices.General;
            if (Config.License.HasSpeeDee == true)
            {
                if (string.IsNullOrWhiteSpace(speeDee.SpeeDeeWindowTitle))
                    AddError("Spee Dee window title cannot be blank, please set its value in config manager.");
                if (string.IsNullOrWhiteSpace(Config.SystemSetup.AdminOptions.AutoStartup.SpeeDeePath))
                    AddError("Spee Dee App directory path cannot be blank, please set its value in config manager.");
                if (string.IsNullOrWhiteSpace(speeDee.SpeeDeeDatabaseDirPath))
                    AddError("Spee Dee Database directory path cannot be blank, please set its value in config manager.");
            }

            var speeDeePortal = Config.SystemSetup.CarrierOptions.SpeeDeePortal;
            if (!string.IsNullOrWhiteSpace(speeDeePortal.UserName) && string.IsNullOrWhiteSpace(speeDeePortal.LabelPrinter))
                AddWarning("Please set up the SpeeDee Portal default label printer (Carrier Setup > SpeeDee Portal > General Setup).");
        }

        private void AddError(string description) => Errors.Add(new Error { Description = description });

        private void AddWarning(string description) => Warnings.Add(new Warning { Description = description });
    }
}
