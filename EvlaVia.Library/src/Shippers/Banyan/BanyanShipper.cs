using System.Threading;
using System.Windows.Threading;
using EvlaVia.Common.Helpers;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Library.Shippers.Banyan.Api.Models;

namespace EvlaVia.Library.Shippers.Banyan
{
    /// <summary>
    /// Banyan LTL: the writer imports the load into Banyan, the reader reads the load's details back
    /// into the ship result, which is reported.
    /// </summary>
    public class BanyanShipper : Shipper
    {
        private readonly object workstationWindow;
        private readonly AuthenticationData authenticationData;
        private string loadId;

        public BanyanShipper(ShipRequest shipRequest, Dispatcher dispatcher, object workstationWindow) : base(shipRequest, dispatcher)
        {
            this.dispatcher = dispatcher;
            this.workstationWindow = workstationWindow;

            var apiOptions = Config.Carrier.Banyan.GeneralSetup.APIOptions;
            string password = apiOptions.Password;
            if (password.StartsWith("enc_"))
            {
                password = EncryptionHelper.Decrypt(password.Replace("enc_", ""));
            }
            authenticationData = new AuthenticationData
            {
                Username = apiOptions.IsFixedUserID ? apiOptions.UserID : FormulaHelper.GetStringResult(apiOptions.UserID, shipRequest),
                Password = apiOptions.IsFixedPassword ? password : FormulaHelper.GetStringResult(password, shipRequest)
            };
        }

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            FullLoadResponse response = new BanyanWriter(authenticationData).CreateShipment(shipRequest);
            loadId = response?.Load?.Loadinfo?.LoadID;
            if (string.IsNullOrWhiteSpace(loadId))
            {
                shipRequest.ErrorMessage = "Banyan: " + (response?.ErrorMessage ?? "no load was created");
                LogHelper.LogMessage(shipRequest.ErrorMessage, "", "ShipToCarrier");
                return false;
            }

            LogHelper.LogMessage("Banyan load created: " + loadId, "", "ShipToCarrier");
            ReportResults(cancelShipment);
            return shipped;
        }

        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            var reader = new BanyanReader(shipRequest, authenticationData);
            dx = reader.GenerateShipResults(reader.GetLoadDetails(loadId));
            CopyShipRequestFieldsIntoShipResult();
            shipResultRepository.SaveShipResult(shipRequest.Id, dx);
            resultsReporter.ReportResults(shipRequest, dx, dispatcher);
            shipped = true;
        }
    }
}
