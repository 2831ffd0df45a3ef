using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.FreightPopLTL
{
    public class FreightPopLTLGeneralTransformer : GeneralTransformer
    {
        internal override void InitializeConfigurationFields()
        {
        }

        internal override void CarrierSpecificTransformation()
        {
            var instructions = Config.Carrier.FreightPop.GeneralSetup.Instructions;
            if (!string.IsNullOrWhiteSpace(instructions.Delivery))
            {
                shipRequest.ShipmentInformation.SpecialInstructionsForDelivery = instructions.IsFixedDelivery
                    ? instructions.Delivery
                    : FormulaHelper.GetStringResult(instructions.Delivery, shipRequest);
            }
        }
    }
}
