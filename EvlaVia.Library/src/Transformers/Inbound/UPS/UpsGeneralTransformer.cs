using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.UPS
{
    public class UpsGeneralTransformer : GeneralTransformer
    {
        internal override void InitializeConfigurationFields()
        {
            isFixedAccountNumber = Config.Carrier.UPS.GeneralSetup.Accounts.IsFixedAlternateAccount;
            accountNumberField = Config.Carrier.UPS.GeneralSetup.Accounts.AlternateAccount;
            isFixedProfile = Config.Carrier.UPS.GeneralSetup.Profiles.IsFixedAlternateProfile;
            profileField = Config.Carrier.UPS.GeneralSetup.Profiles.AlternateProfile;
        }

        internal override void CarrierSpecificTransformation()
        {
            var additionalFields = Config.Carrier.UPS.GeneralSetup.AdditionalFields;
            shipRequest.ShipmentInformation.Reference1 = GetValue(additionalFields.IsFixedReference1, additionalFields.Reference1, shipRequest.ShipmentInformation.Reference1);
            shipRequest.ShipmentInformation.Reference2 = GetValue(additionalFields.IsFixedReference2, additionalFields.Reference2, shipRequest.ShipmentInformation.Reference2);
            shipRequest.ShipmentInformation.SpecialInstructionsForDelivery = GetValue(additionalFields.IsFixedShipmentSpecialInst, additionalFields.ShipmentSpecialInst, shipRequest.ShipmentInformation.SpecialInstructionsForDelivery);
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
