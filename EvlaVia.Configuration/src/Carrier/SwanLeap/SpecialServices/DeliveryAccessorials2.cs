/*
 * Holds four more SwanLeap delivery settings, an address type and three conditions, as text in the
 * shared Config key store, each fetched or saved on every access.
 */
using System;

namespace EvlaVia.Configuration.Carrier.SwanLeap.SpecialServices
{
    public class DeliveryAccessorials2
    {
        private String AddresssTypePropName = "EvneRoSpecialServicesDeliveryAccessorials2AddresssType";
        public String AddresssType
        {
            // Empty when unset; no list of address types is enforced here.
            get { return EvlaVia.Configuration.Config.GetKeyValue(AddresssTypePropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(AddresssTypePropName, value, false); }
        }

        private String PalletJackRequiredIfPropName = "EvneRoSpecialServicesDeliveryAccessorials2SignatureRequiredIf";
        public String PalletJackRequiredIf
        {
            // Lookup uses the key text and not the property name, so whatever is stored under this
            // key is what PalletJackRequiredIf returns.
            get { return EvlaVia.Configuration.Config.GetKeyValue(PalletJackRequiredIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(PalletJackRequiredIfPropName, value, false); }
        }

        private String LiftgateDeliveryIfPropName = "EvneRoSpecialServicesDeliveryAccessorials2AdultSignatureRequiredIf";
        public String LiftgateDeliveryIf
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(LiftgateDeliveryIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(LiftgateDeliveryIfPropName, value, false); }
        }

        private String NYCMetroIfPropName = "EvneRoSpecialServicesDeliveryAccessorials2IndirectSignatureRequiredIf";
        public String NYCMetroIf
        {
            // Text is handed back as Config returns it.
            get { return EvlaVia.Configuration.Config.GetKeyValue(NYCMetroIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(NYCMetroIfPropName, value, false); }
        }
    }
}
