/*
 * Holds four FedEx special-service settings, one for residential delivery and three for signature
 * options. Each is stored as text in the shared Config key store and fetched fresh on every get.
 */
using System;

namespace EvlaVia.Configuration.Carrier.FedEx.SpecialServices
{
    public class General
    {
        private String ResidentialDeliveryIfPropName = "FedExSpecialServicesGeneralResidentialDeliveryIf";
        public String ResidentialDeliveryIf
        {
            // Empty when the key has never been written.
            get { return EvlaVia.Configuration.Config.GetKeyValue(ResidentialDeliveryIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(ResidentialDeliveryIfPropName, value, false); }
        }

        private String DirectSignatureRequiredIfPropName = "FedExSpecialServicesGeneralSignatureRequiredIf";
        public String DirectSignatureRequiredIf
        {
            // Text is handed back as Config returns it; it is not parsed into a flag here.
            get { return EvlaVia.Configuration.Config.GetKeyValue(DirectSignatureRequiredIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(DirectSignatureRequiredIfPropName, value, false); }
        }

        private String AdultSignatureRequiredIfPropName = "FedExSpecialServicesGeneralAdultSignatureRequiredIf";
        public String AdultSignatureRequiredIf
        {
            // Each signature setting has its own key, so setting one leaves the others as they
            // were.
            get { return EvlaVia.Configuration.Config.GetKeyValue(AdultSignatureRequiredIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(AdultSignatureRequiredIfPropName, value, false); }
        }

        private String IndirectSignatureRequiredIfPropName = "FedExSpecialServicesGeneralIndirectSignatureRequiredIf";
        public String IndirectSignatureRequiredIf
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(IndirectSignatureRequiredIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(IndirectSignatureRequiredIfPropName, value, false); }
        }
    }

}
