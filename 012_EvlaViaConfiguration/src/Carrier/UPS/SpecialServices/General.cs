using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.SpecialServices
{
    public partial class General
    {
        public string AdultSignatureRequiredIf
        {
            get { return Config.GetKeyValue("UPSSpecialServiceGeneralAdultSignatureRequiredIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServiceGeneralAdultSignatureRequiredIf", value, false); }
        }

        public string NoSignatureRequiredIf
        {
            get { return Config.GetKeyValue("UPSSpecialServiceGeneralNoSignatureRequiredIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServiceGeneralNoSignatureRequiredIf", value, false); }
        }

        public string ResidentialDeliveryIf
        {
            get { return Config.GetKeyValue("UPSSpecialServiceGeneralResidentialDeliveryIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServiceGeneralResidentialDeliveryIf", value, false); }
        }

        public string ShipperReleaseIf
        {
            get { return Config.GetKeyValue("UPSSpecialServiceGeneralShipperReleaseIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServiceGeneralShipperReleaseIf", value, false); }
        }

        public string SignatureRequiredIf
        {
            get { return Config.GetKeyValue("UPSSpecialServiceGeneralSignatureRequiredIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServiceGeneralSignatureRequiredIf", value, false); }
        }
    }
}
