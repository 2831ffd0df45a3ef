using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.SwanLeapLTL
{
    public class SwanLeapLTLGeneralTransformer : GeneralTransformer
    {
        internal override void InitializeConfigurationFields()
        {
        }

        internal override void CarrierSpecificTransformation()
        {
            var instructions = Config.Carrier.SwanLeapLTL.GeneralSetup.Instructions;
            if (!string.IsNullOrWhiteSpace(instructions.Delivery))
            {
                shipRequest.ShipmentInformation.SpecialInstructionsForDelivery = instructions.IsFixedDelivery
                    ? instructions.Delivery
                    : FormulaHelper.GetStringResult(instructions.Delivery, shipRequest);
            }
        }
    }
}
