using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Transformers.Outbound
{
    /// <summary>
    /// Turns the carrier's answer into the ship result the rest of the pipeline reports: the
    /// outbound action formulas around the carrier's own outbound transformer.
    /// </summary>
    public class OutboundTransformer
    {
        public void PerformTransformation(ShipRequest shipRequest, ShipResult shipResult)
        {
            ActionFormulaHelper.Execute(ActionFormulaType.PreOutboundTransformation, shipRequest, shipResult);
            GetSpecialServicesTransformer(shipRequest)?.Transform(shipRequest, shipResult);
            ActionFormulaHelper.Execute(ActionFormulaType.PostOutboundTransformation, shipRequest, shipResult);
        }

        private static SpecialServicesTransformer GetSpecialServicesTransformer(ShipRequest shipRequest)
        {
            if (shipRequest.Carrier == Carriers.FedEx.ToString() && !shipRequest.IsAutomatedShipping)
            {
                return new FedEx_EU.FedexEUSpecialServicesTransformer();
            }
            if (shipRequest.Carrier == Carriers.SpeeDeePortal.ToString())
            {
                return new SpeeDeePortal.SpeeDeePortalSpecialServicesTransformer();
            }
            return null;
        }
    }
}
