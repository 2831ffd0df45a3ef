/*
 * Stores conditions for residential delivery and for signature, adult signature and no-signature
 * requirements, each as a string under its own key in Config.
 */
namespace EvlaVia.Configuration.Carrier.DHL.SpecialServices
{
    public class General
    {
        string ResidentialDeliveryIfPropName = "DHLSpecialServicesGeneralResidentialDeliveryIf";
        /// <summary>
        /// Condition text is stored verbatim, and reads pass an empty string to Config as the
        /// fallback.
        /// </summary>
        public string ResidentialDeliveryIf { 
            get { return Config.GetKeyValue(ResidentialDeliveryIfPropName, ""); }
            set { Config.SetKeyValue(ResidentialDeliveryIfPropName, value); } 
        }

        string SignatureRequiredIfPropName = "DHLSpecialServicesGeneralSignatureRequiredIf";
        /// <summary>
        /// The three signature conditions are saved separately, so conflicting settings can
        /// coexist; this class applies no precedence between them.
        /// </summary>
        public string SignatureRequiredIf { 
            get { return Config.GetKeyValue(SignatureRequiredIfPropName, ""); }
            set { Config.SetKeyValue(SignatureRequiredIfPropName, value); }
        }

        string AdultSignatureRequiredIfPropName = "DHLSpecialServicesGeneralAdultSignatureRequiredIf";
        public string AdultSignatureRequiredIf { 
            get { return Config.GetKeyValue(AdultSignatureRequiredIfPropName, ""); }
            set { Config.SetKeyValue(AdultSignatureRequiredIfPropName, value); }
        }

        string NoSignatureRequiredIfPropName = "DHLSpecialServicesGeneralNoSignatureRequiredIf";
        public string NoSignatureRequiredIf { 
            get { return Config.GetKeyValue(NoSignatureRequiredIfPropName, ""); }
            set { Config.SetKeyValue(NoSignatureRequiredIfPropName, value); }
        }
    }
}
