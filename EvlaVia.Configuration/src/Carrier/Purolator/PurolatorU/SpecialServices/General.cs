/*
 * Stores PurolatorU special-service and billing rules, and the Purolator program's window title, as plain strings under keys prefixed
 * PurolatorUSpecialServicesGeneral. Every getter reads Config afresh with an empty fallback, and
 * every setter writes straight through, so the object keeps no state of its own. Values come back
 * exactly as saved. Nothing here interprets the conditions or checks that only one of the
 * BillSenderIf, BillCollectIf and BillThirdPartyIf rules is set.
 */
namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorU.SpecialServices
{
    public class General
    {
        /// <summary>
        /// These keys differ from those of the PurolatorC General class, which uses a PurolatorC
        /// prefix, so the two classes never share stored values even though both are named General.
        /// </summary>
        private string InsureShipmentIfPropName = "PurolatorUSpecialServicesGeneralInsureShipmentIf";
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

        private string SignatureRequiredIfPropName = "PurolatorUSpecialServicesGeneralSignatureRequiredIf";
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

        private string BillSenderIfPropName = "PurolatorUSpecialServicesGeneralBillSenderIf";
        public string BillSenderIf
        {
            get
            {
                return Config.GetKeyValue(BillSenderIfPropName, "");
            }
            set
            {
                Config.SetKeyValue(BillSenderIfPropName, value);
            }
        }

        private string BillCollectIfPropName = "PurolatorUSpecialServicesGeneralBillCollectIf";
        public string BillCollectIf
        {
            get
            {
                return Config.GetKeyValue(BillCollectIfPropName, "");
            }
            set
            {
                Config.SetKeyValue(BillCollectIfPropName, value);
            }
        }

        private string BillThirdPartyIfPropName = "PurolatorUSpecialServicesGeneralBillThirdPartyIf";
        public string BillThirdPartyIf
        {
            get
            {
                return Config.GetKeyValue(BillThirdPartyIfPropName, "");
            }
            set
            {
                Config.SetKeyValue(BillThirdPartyIfPropName, value);
            }
        }

        private string BillingAccountPropName = "PurolatorUSpecialServicesGeneralBillingAccount";
        /// <summary>
        /// Account text kept separate from the three Bill...If rules and not validated here.
        /// </summary>
        public string BillingAccount
        {
            get
            {
                return Config.GetKeyValue(BillingAccountPropName, "");
            }
            set
            {
                Config.SetKeyValue(BillingAccountPropName, value);
            }
        }

        private string PurolatorWindowTitlePropName = "PurolatorUSpecialServicesGeneralPurolatorWindowTitle";
        /// <summary>
        /// The title of the Purolator desktop program's window, which its screen automation looks for.
        /// </summary>
        public string PurolatorWindowTitle
        {
            get
            {
                return Config.GetKeyValue(PurolatorWindowTitlePropName, "");
            }
            set
            {
                Config.SetKeyValue(PurolatorWindowTitlePropName, value);
            }
        }
    }
}
