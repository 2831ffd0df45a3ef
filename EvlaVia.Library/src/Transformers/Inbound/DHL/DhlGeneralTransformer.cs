/*
 * Fills the DHL reference fields on shipRequest.ShipmentInformation. CarrierSpecificTransformation
 * first defaults Reference1 and Reference2 to the multi-order ID and the first multi-PO number. It
 * then lets the DHL additional-fields configuration override each reference, either with fixed
 * text or with a formula evaluated against shipRequest.
 */
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.DHL
{
   
    /// <summary>
    /// Summary description for DhlGeneralTransformer
    /// </summary>
    public class DhlGeneralTransformer : GeneralTransformer
    {
        internal override void InitializeConfigurationFields()
        {
            
        }

        internal override void CarrierSpecificTransformation()
        {
            GetReferenceFields();
            GetAdditionalFields();
        }
        private void GetReferenceFields()
        {
            // The defaults are assigned before the configuration checks, so a blank or whitespace
            // configured value leaves them in place.
            shipRequest.ShipmentInformation.Reference1 = shipRequest.ShipmentInformation.MultiOrderId;
            shipRequest.ShipmentInformation.Reference2 = shipRequest.ShipmentInformation.MultiPoNumber1;

            if (!string.IsNullOrWhiteSpace(Config.Carrier.DHL.GeneralSetup.AdditionalFields.Reference1))
            {
                // A fixed reference is copied as configured. Otherwise the configured text is
                // treated as a formula, and its string result, requested in upper case, replaces
                // the default.
                if (Config.Carrier.DHL.GeneralSetup.AdditionalFields.IsFixedReference1)
                    shipRequest.ShipmentInformation.Reference1 = Config.Carrier.DHL.GeneralSetup.AdditionalFields.Reference1;
                else
                    shipRequest.ShipmentInformation.Reference1 =
                        FormulaHelper.GetStringResult(Config.Carrier.DHL.GeneralSetup.AdditionalFields.Reference1, shipRequest,
                                                      isConvertToUpper: true);
            }

            if (!string.IsNullOrWhiteSpace(Config.Carrier.DHL.GeneralSetup.AdditionalFields.Reference2))
            {
                // Same rule as Reference1, driven by the second pair of settings.
                if (Config.Carrier.DHL.GeneralSetup.AdditionalFields.IsFixedReference2)
                    shipRequest.ShipmentInformation.Reference2 = Config.Carrier.DHL.GeneralSetup.AdditionalFields.Reference2;
                else
                    shipRequest.ShipmentInformation.Reference2 =
                        FormulaHelper.GetStringResult(Config.Carrier.DHL.GeneralSetup.AdditionalFields.Reference2, shipRequest,
                                                      isConvertToUpper: true);
            }
        }
        private void GetAdditionalFields()
        {
           
           
        }
    }
}
