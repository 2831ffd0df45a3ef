using System;
using System.Collections.Generic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.UPS.SpecialServices
{
    public partial class General
    {
        public string AdultSignatureRequiredIf
        {
            get { return Config.GetKeyValue("UPSSpecialServicesGeneralAdultSignatureRequiredIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServicesGeneralAdultSignatureRequiredIf", value, false); }
        }

        public string NoSignatureRequiredIf
        {
            get { return Config.GetKeyValue("UPSSpecialServicesGeneralNoSignatureRequiredIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServicesGeneralNoSignatureRequiredIf", value, false); }
        }

        public string ResidentialDeliveryIf
        {
            get { return Config.GetKeyValue("UPSSpecialServicesGeneralResidentialDeliveryIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServicesGeneralResidentialDeliveryIf", value, false); }
        }

        public string ShipperReleaseIf
        {
            get { return Config.GetKeyValue("UPSSpecialServicesGeneralShipperReleaseIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServicesGeneralShipperReleaseIf", value, false); }
        }

        public string SignatureRequiredIf
        {
            get { return Config.GetKeyValue("UPSSpecialServicesGeneralSignatureRequiredIf", ""); }
            set { Config.SetKeyValue("UPSSpecialServicesGeneralSignatureRequiredIf", value, false); }
        }
    }
}
