/*
 * Gives access to stored shipment information records, mostly by forwarding calls to one
 * SLCShipmentInformationRepository created in the constructor. Two methods add logic.
 * LoadToShipRequest attaches the matching record to a ship request: it does a primary-key lookup
 * when the request already holds an id, and otherwise filters the request's records by station and
 * parent order. GetForCloseout either asks the inner repository by date or evaluates a
 * caller-supplied formula. Update, void, status and pack calls write through the inner repository
 * with no checks here.
 */
using EvlaVia.Configuration;
using EvlaVia.Common.Models.FreightPop.GetShipment;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;
using EvlaVia.Configuration.Models.Pack;
using EvlaVia.Helpers;
using EvlaVia.SLC.Library.Abstraction;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.SLC.Library.Repository
{
    public class ShipmentInformationRepository 
    {
        private readonly BaseSLCShipmentInformationRepository baseSLCShipmentInformationRepository;

        public ShipmentInformationRepository(bool isSLC)
        {
            baseSLCShipmentInformationRepository = new SLCShipmentInformationRepository();
        }

        /// <summary>
        /// Fills shipRequest.SLCShipmentInformation in place and returns nothing. When the central
        /// ERP connection string is empty or whitespace it returns before any lookup, leaving the
        /// property as it was.
        /// </summary>
        public void LoadToShipRequest(ShipRequest shipRequest)
        {
            var shipRequestId = shipRequest.Id;

            // Business Rule - No connection, no shipment found
            if (String.IsNullOrWhiteSpace(Config.ERP.EvlaViaCentral.GetConnectionString())) { return; }

            // An id already on the request takes precedence, so the record is fetched straight by
            // primary key instead of searching by ship request.
            if (shipRequest.SLCShipmentInformationId != null)
            {
                shipRequest.SLCShipmentInformation = GetByPK(shipRequest.SLCShipmentInformationId.Value);
            }
            else
            {
                var slcShipmentInformations = GetByShipRequestId(shipRequestId);
                // From all records for the ship request, this takes only one whose StationId
                // equals the licensed customer AID and whose ParentOrderId equals the parent
                // order's OrderId. FirstOrDefault leaves the property null when none match.
                shipRequest.SLCShipmentInformation = slcShipmentInformations.FirstOrDefault(p => p.StationId == Configuration.Config.License.CustomerPC.AID
                    && p.ParentOrderId == shipRequest.ParentOrder.OrderId);
            }
        }

        public SLCShipmentInformation GetByPK(long shipmentInformationId)
        {
            return baseSLCShipmentInformationRepository.GetByPK(shipmentInformationId);
        }

        public int GetOpenDocuments()
        {
            return baseSLCShipmentInformationRepository.GetOpenDocuments();
        }

        public SLCShipmentInformation Insert(ShipRequest shipRequest, ShipResult shipResult)
        {
            var slcShipmentInformation = baseSLCShipmentInformationRepository.Insert(shipRequest, shipResult);

            return slcShipmentInformation;
        }

        public void UpdateByShipRequestId(long id)
        {
            baseSLCShipmentInformationRepository.VoidShipment(id);
        }
        public void UpdateShipDate(long id)
        {
            baseSLCShipmentInformationRepository.UpdateShipDate(id);
        }

        public void ChangeStatus(char recordStatus, long id)
        {
            baseSLCShipmentInformationRepository.ChangeStatus(recordStatus, id);
        }

        public void UpdateFromBanyan(SLCShipmentInformation slcShipmentInformation, BanyanShipmentResult siLoadResult)
        {
            baseSLCShipmentInformationRepository.UpdateFromBanyan(slcShipmentInformation, siLoadResult);

        }

        public void UpdateFromFreightPOP(SLCShipmentInformation slcShipmentInformation, GetShipmentResponse siLoadResult)
        {
            baseSLCShipmentInformationRepository.UpdateFromFreightPOP(slcShipmentInformation, siLoadResult);
        }

        public SLCShipmentInformation CreateSLCShipmentInformation(ShipRequest shipRequest, ShipResult shipResult, List<EODCustomField> lstEODCustomField)
        {
            return baseSLCShipmentInformationRepository.CreateSLCShipmentInformation(shipRequest, shipResult, lstEODCustomField);
        }

        public void UpdatePackDetails(long? slcShipmentInformationId, PackOriginContext packOrigin)
        {
            baseSLCShipmentInformationRepository.UpdatePackDetails(slcShipmentInformationId, packOrigin);
        }

        /// <summary>
        /// When isFormula is false, only closeoutDate is used. Otherwise closeoutFormula is
        /// evaluated with null arguments and closeoutDate is ignored.
        /// </summary>
        public List<SLCShipmentInformation> GetForCloseout(bool isFormula, string closeoutFormula, DateTime closeoutDate)
        {
            if (!isFormula)
            {
                return baseSLCShipmentInformationRepository.GetForCloseout(closeoutDate);
            }
            else
            {
                var formulaResult = Expressions.FormulaHelper.GetDynamicResult(closeoutFormula, null, null);
                // A null formula result becomes an empty list, so callers get a list in that case.
                // A non-null result of another type still comes back as null from the as cast.
                if (formulaResult == null)
                {
                    formulaResult = new List<SLCShipmentInformation>();
                }
                return formulaResult as List<SLCShipmentInformation>;
            }
        }

        public List<SLCShipmentInformation> GetForEndOfDay(DateTime date)
        {
            return baseSLCShipmentInformationRepository.GetForEndOfDay(date);
        }

        public List<SLCShipmentInformation> GetByShipRequestId(long shipRequestId)
        {
            return baseSLCShipmentInformationRepository.GetByShipRequestId(shipRequestId);
        }
    }
}
