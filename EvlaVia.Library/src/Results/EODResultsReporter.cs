/*
 * Saves the shipment to the central database only when the license is an end-of-day run and the
 * connection test succeeds. Otherwise it saves nothing and returns null, so callers must handle a
 * null result.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.SLC.Library.Repository;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers.AdoDotNet;



namespace EvlaVia.Library.Results
{
    internal class EODResultsReporter
    {
        internal SLCShipmentInformation Report(ShipRequest shipRequest, ShipResult shipResult)
        {
            var eodRun = Config.License.IsEndOfDay;

            var sqlHelper = new SqlClientHelper(Config.ERP.EvlaViaCentral.GetADONetConnectionString(false));
            var isValidConnection = sqlHelper.IsValidConnection();

            if(eodRun && isValidConnection)
            { 
                var slcShipmentInformationRepository = new ShipmentInformationRepository(Config.ERP.EvlaViaCentral.IsNewSLC);
                var slcShipmentInformation = slcShipmentInformationRepository.Insert(shipRequest, shipResult);

                // Writes the new row id back to the request so that later steps can link to the
                // saved shipment.
                shipRequest.SLCShipmentInformationId = slcShipmentInformation.Id;

                return slcShipmentInformation;
            }
            return null;
        }
    }
}
