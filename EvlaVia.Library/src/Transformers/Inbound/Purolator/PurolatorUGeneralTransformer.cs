using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.Purolator
{
    public class PurolatorUGeneralTransformer : GeneralTransformer
    {
        internal override void InitializeConfigurationFields()
        {
        }

        internal override void CarrierSpecificTransformation()
        {
            var additionalFields = Config.Carrier.Purolator.PurolatorU.GeneralSetup.AdditionalFields;
            shipRequest.ShipmentInformation.Reference1 = GetValue(additionalFields.IsFixedReference1, additionalFields.Reference1, shipRequest.ShipmentInformation.Reference1);
            shipRequest.ShipmentInformation.Reference2 = GetValue(additionalFields.IsFixedReference2, additionalFields.Reference2, shipRequest.ShipmentInformation.Reference2);
            shipRequest.ShipmentInformation.Reference3 = GetValue(additionalFields.IsFixedPurchaseOrder, additionalFields.PurchaseOrder, shipRequest.ShipmentInformation.Reference3);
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
