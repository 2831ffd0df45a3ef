/*
 * Holds PurolatorC settings for signature, residential delivery, insurance condition and insurance
 * amount as strings in Config, with empty fallbacks and no interpretation here.
 */
namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorC.SpecialServices
{
    public class General
    {
        private string SignatureRequiredIfPropName = "PurolatorCSpecialServicesGeneralSignatureRequiredIf";
        public string SignatureRequiredIf
        {
            get
            {
                return Config.GetKeyValue(SignatureRequiredIfPropName, "");
            }
            set
            {
                Config.SetKeyValue(SignatureRequiredIfPropName, value);
            }
        }

        private string ResidentialDeliveryIfPropName = "PurolatorCSpecialServicesGeneralResidentialDeliveryIf";
        /// <summary>
        /// These keys share the PurolatorCSpecialServicesGeneral prefix, separate from the
        /// PurolatorU General class, so the same setting name never collides between the two.
        /// </summary>
        public string ResidentialDeliveryIf
        {
            get
            {
                return Config.GetKeyValue(ResidentialDeliveryIfPropName, "");
            }
            set
            {
                Config.SetKeyValue(ResidentialDeliveryIfPropName, value);
            }
        }

        private string InsureShipmentIfPropName = "PurolatorCSpecialServicesGeneralInsureShipmentIf";
        public string InsureShipmentIf
        {
            get
            {
                return Config.GetKeyValue(InsureShipmentIfPropName, "");
            }
            set
            {
                Config.SetKeyValue(InsureShipmentIfPropName, value);
            }
        }

        private string InsuranceAmountPropName = "PurolatorCSpecialServicesGeneralInsuranceAmount";
        /// <summary>
        /// The amount is text, so "100" and "100.00" are different stored values. Parsing, currency
        /// and range checks are left to callers.
        /// </summary>
        public string InsuranceAmount
        {
            get
            {
                return Config.GetKeyValue(InsuranceAmountPropName, "");
            }
            set
            {
                Config.SetKeyValue(InsuranceAmountPropName, value);
            }
        }
    }
}
