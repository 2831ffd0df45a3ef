using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Transformers.Inbound
{
    /// <summary>
    /// Carries the FedEx cross-border consolidation choice of a ship request into its shipment
    /// information, where the log viewer and the end-of-day records read it. The workstation starts such a
    /// consolidation only for a FedEx account with EvlaVia consolidation, so the shipment is marked as EvlaVia's
    /// consolidation too, as the cross-border window's query (LogViewerRepository.GetCrossBorderTransaction) selects it.
    /// </summary>
    public class CrossBorderConsolidationTransformer
    {
        public void Transform(ShipRequest shipRequest)
        {
            shipRequest.ShipmentInformation.IsCrossBorderConsolidation = shipRequest.IsFedExCrossBorderConsolidation;
            shipRequest.ShipmentInformation.IsEvlaViaConsolidation = shipRequest.IsFedExCrossBorderConsolidation;
        }
    }
}
