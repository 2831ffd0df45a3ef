using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.SpeeDee
{
    public class SpeeDeeGeneralTransformer : GeneralTransformer
    {
        internal override void InitializeConfigurationFields()
        {
        }

        internal override void CarrierSpecificTransformation()
        {
            var additionalFields = Config.Carrier.SpeeDee.GeneralSetup.AdditionalFields;
            shipRequest.ShipmentInformation.Reference1 = GetValue(additionalFields.IsFixedReference1, additionalFields.Reference1, shipRequest.ShipmentInformation.Reference1);
            shipRequest.ShipmentInformation.Reference2 = GetValue(additionalFields.IsFixedReference2, additionalFields.Reference2, shipRequest.ShipmentInformation.Reference2);
            shipRequest.ShipmentInformation.Reference3 = GetValue(additionalFields.IsFixedReference3, additionalFields.Reference3, shipRequest.ShipmentInformation.Reference3);
            shipRequest.ShipmentInformation.Reference4 = GetValue(additionalFields.IsFixedReference4, additionalFields.Reference4, shipRequest.ShipmentInformation.Reference4);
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
