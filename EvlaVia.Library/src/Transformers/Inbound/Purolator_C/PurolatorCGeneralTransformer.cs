using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.Purolator_C
{
    public class PurolatorCGeneralTransformer : GeneralTransformer
    {
        internal override void InitializeConfigurationFields()
        {
        }

        internal override void CarrierSpecificTransformation()
        {
            var additionalFields = Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields;
            shipRequest.ShipmentInformation.Reference1 = GetValue(additionalFields.IsFixedReference1, additionalFields.Reference1, shipRequest.ShipmentInformation.Reference1);
            shipRequest.ShipmentInformation.Reference2 = GetValue(additionalFields.IsFixedReference2, additionalFields.Reference2, shipRequest.ShipmentInformation.Reference2);
            shipRequest.ShipmentInformation.Reference3 = GetValue(additionalFields.IsFixedReference3, additionalFields.Reference3, shipRequest.ShipmentInformation.Reference3);
            shipRequest.ShipmentInformation.Reference4 = GetValue(additionalFields.IsFixedReference4, additionalFields.Reference4, shipRequest.ShipmentInformation.Reference4);
            shipRequest.ShipmentInformation.Reference5 = GetValue(additionalFields.IsFixedReference5, additionalFields.Reference5, shipRequest.ShipmentInformation.Reference5);
            shipRequest.ShipmentInformation.GLCode = GetValue(additionalFields.IsFixedCostCenter, additionalFields.CostCenter, shipRequest.ShipmentInformation.GLCode);
            shipRequest.ShipmentInformation.SpecialInstructionsForDelivery = GetValue(additionalFields.IsFixedNotes, additionalFields.Notes, shipRequest.ShipmentInformation.SpecialInstructionsForDelivery);
        }

        private string GetValue(bool isFixed, string field, string currentValue)
        {
            if (string.IsNullOrWhiteSpace(field))
            {
                return currentValue;
            }
            return isFixed ? field : FormulaHelper.GetStringResult(field, shipRequest, isConvertToUpper: true);
        }
    }
}
