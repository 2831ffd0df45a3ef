using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Transformers.Inbound
{
    /// <summary>
    /// Carries the FedEx cross-border consolidation choice of a ship request into its shipment
    /// information, where the log viewer and the end-of-day records read it.
    /// </summary>
    public class CrossBorderConsolidationTransformer
    {
        public void Transform(ShipRequest shipRequest)
        {
            shipRequest.ShipmentInformation.IsCrossBorderConsolidation = shipRequest.IsFedExCrossBorderConsolidation;
        }
    }
}
