/*
 * Checks a stored LTL shipment against its Banyan load and updates the stored records when they
 * differ. DoPerformBanyanCloseout builds a load query from the LoadId through banyanReader,
 * fetches the load and turns it into a BanyanShipmentResult. It only logs when there is no result,
 * when the status is not one of the accepted ones, or when the status is BOOKED. For other loads,
 * IsSameShipmentInfo decides whether anything changed, and only a change triggers the two
 * repository updates.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;
using EvlaVia.Helpers;
using EvlaVia.Library.Shippers.Banyan;
using EvlaVia.SLC.Library.Repository;
using System;
using System.Collections.Specialized;

namespace EvlaVia.Library.SLC
{
    internal class BanyanCloseoutManager
    {
        /// <summary>
        /// Supplies, in order, the load query, the load lookup and the conversion of the load into
        /// a BanyanShipmentResult.
        /// </summary>
        private readonly BanyanReader banyanReader;

        internal BanyanCloseoutManager(ShipRequest shipRequest)
        {
        }

        internal void DoPerformBanyanCloseout(SLCShipmentInformation eodShipmentInformation)
        {
            // A record without a LoadId has no Banyan load to look up, so it is skipped with a log
            // entry.
            if (string.IsNullOrWhiteSpace(eodShipmentInformation.LoadId))
            {
                LogHelper.SLCLogMessage("EODShipmentInformation does not have LoadId EODShipmentInformation Id : " + eodShipmentInformation.Id);
                return;
            }
            // Statuses accepted as shipped. StatusCode is upper-cased before the lookup, so "In
            // Transit" is accepted, while any other status only logs and nothing is voided.
            StringCollection validShipmentStatuses = new StringCollection()
            {
                "BOOKED","DISPATCHED","IN TRANSIT","DELIVERED"
            };
            //Result to hold
            BanyanShipmentResult _banyanShipmentResult = new BanyanShipmentResult();
            var query = banyanReader.GenerateLoadQuery(eodShipmentInformation.LoadId);
            var loadInfo = banyanReader.GetLoadInformation(query);
            _banyanShipmentResult = banyanReader.GenerateShipmentResults(loadInfo);
            if (!_banyanShipmentResult.HasResult)
            {
                LogHelper.SLCLogMessage(String.Format("No Record is found for LoadId : {0}, EODShipmentInformation Id {1}", eodShipmentInformation.LoadId.Trim(), eodShipmentInformation.Id));
            }
            else if (!validShipmentStatuses.Contains(_banyanShipmentResult.StatusCode.ToUpper()))
            {
                LogHelper.SLCLogMessage(String.Format("Order is not shipped for LoadId : {0}, EODShipmentInformation Id {1}", eodShipmentInformation.LoadId.Trim(), eodShipmentInformation.Id));
                LogHelper.SLCLogMessage(String.Format("Executing Void Process From SyncWithBanyan Method for \r\nShipDate : '{0}'\r\nParentSalesOrder : '{1}'", eodShipmentInformation.ShipDate, eodShipmentInformation.ParentOrderId));
                LogHelper.SLCLogMessage("SLC Voider is suspended for now in LTL Close-out. Do not perform any action.");
            }
            else if (_banyanShipmentResult.StatusCode.ToUpper() == "BOOKED")
            {
                LogHelper.SLCLogMessage(String.Format("Shipment is Booked for LoadId : {0}, EODShipmentInformation Id {1}", eodShipmentInformation.LoadId.Trim(), eodShipmentInformation.Id));
            }
            else if (IsSameShipmentInfo(eodShipmentInformation, _banyanShipmentResult))
            {
                LogHelper.SLCLogMessage(String.Format("Shipment has not been Changed for LoadId : {0}, EODShipmentInformation Id {1}", eodShipmentInformation.LoadId.Trim(), eodShipmentInformation.Id));
            }
            else
            {
                var shipmentByOrderRepository = new ShipmentByOrderRepository(Configuration.Config.ERP.EvlaViaCentral.IsNewSLC);
                var shipmentInformationRepository = new ShipmentInformationRepository(Configuration.Config.ERP.EvlaViaCentral.IsNewSLC);

                LogHelper.SLCLogMessage(String.Format("Executing Update Process for \r\nShipDate : '{0}'\r\nParentSalesOrder : '{1}'\r\nFreightCharge : '{2}'\r\nFreightCost : '{3}'\r\n PayType : '{4}'", eodShipmentInformation.ShipDate, eodShipmentInformation.ParentOrderId, _banyanShipmentResult.FreightCharge, _banyanShipmentResult.FreightCost, _banyanShipmentResult.PayType.ToUpper()));

                // Updates the shipment-by-order data first and the shipment information second,
                // each through a repository built with the IsNewSLC setting.
                shipmentByOrderRepository.UpdateProcess(eodShipmentInformation, _banyanShipmentResult);
                LogHelper.SLCLogMessage("Update From Banyan for Id '" + eodShipmentInformation.Id + "'");
                shipmentInformationRepository.UpdateFromBanyan(eodShipmentInformation, _banyanShipmentResult);
            }
        }

        /// <summary>
        /// True only when BOL, carrier service name, weight and PRO number all agree; carrier name
        /// is not compared. Text is trimmed and compared ignoring case, and weight must be exactly
        /// equal.
        /// </summary>
        private bool IsSameShipmentInfo(SLCShipmentInformation eodShipmentInformation, BanyanShipmentResult banyanShipmentResult)
        {
            var proNumber = eodShipmentInformation.ProNumber;
            if (!string.IsNullOrEmpty(proNumber))
            {
                proNumber = proNumber.Trim().ToLower();
            }

            bool bolMatch = eodShipmentInformation.BolNumber.Trim().ToLower() == banyanShipmentResult.BolNumber.Trim().ToLower();
            bool carrierServiceMatch = eodShipmentInformation.CarrierServiceName.Trim().ToLower() == banyanShipmentResult.CarrierServiceName.Trim().ToLower();
            bool weightMatch = eodShipmentInformation.Weight == banyanShipmentResult.Weight;
            // A null, empty or whitespace-only stored PRO number always counts as a match. A PRO
            // number present only in Banyan therefore does not mark the shipment as changed:
            // stored "" against Banyan "12345" still matches.
            bool proNumberMatch = proNumber == banyanShipmentResult.ProNumber.Trim().ToLower() || string.IsNullOrEmpty(proNumber);

            if (bolMatch && proNumberMatch && carrierServiceMatch && weightMatch)
                return true;
            else
                return false;
        }
    }
}
