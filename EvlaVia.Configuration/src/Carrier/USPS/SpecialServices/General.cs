/*
 * Maps general USPS special-service options onto fixed configuration keys; each property reads or
 * writes its key through Config on every access and holds no state of its own. Most options are
 * plain strings with an empty fallback. MultiParcel is a bool kept as text, and CarrierApp falls
 * back to the Endicia member name. Separate window-title and printed-message settings exist for
 * the Stamps and Endicia applications, with one Stamps message line and three Endicia lines.
 */
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.USPS.SpecialServices
{
    /// <summary>
    /// Represents the GeneralSetup Config .
    /// </summary>
    public class General
    {
        /// <summary>
        /// TrackingPropName
        /// </summary>
        private string TrackingPropName = "UPSSpecialServicesGeneralTracking";
        /// <summary>
        /// Key strings are used verbatim, so changing one makes its property read a different entry
        /// from the one previously written.
        /// </summary>
        private string SignatureRequiredIfPropName = "USPSSpecialServicesGeneralSignatureRequiredIf";
        private string AdultSignatureRequiredIfPropName = "USPSSpecialServicesGeneralAdultSignatureRequiredIf";
        private string AdultSignatureRestrictedDeliveryIfPropName = "UPSSpecialServicesGeneralAdultSignatureRestrictedDelivery";
        private string MultiParcelPropName = "USPSSpecialServicesMultiParcel";
        private string StampsWindowTitlePropName = "USPSSpecialServicesStampsWindowTitle";
        private string EndiciaWindowTitlePropName = "USPSSpecialServicesEndiciaWindowTitle";
        /// <summary>
        /// Holds the single Stamps printed message, read and written by StampsDotComPrintedMessage
        /// despite the generic field name.
        /// </summary>
        private string PrintedMessagePropName = "USPSSpecialServicesPrintedMessage"; //StampsDotCom
        private string CarrierAppPropName = "USPSSpecialServicesCarrierApp";
        /// <summary>
        /// Endicia gets three separate message keys, numbered 1 to 3, each exposed by its own
        /// property.
        /// </summary>
        private string EndiciaPrintedMessage1PropName = "USPSSpecialServicesEndiciaPrintedMessage1"; //Endicia
        private string EndiciaPrintedMessage2PropName = "USPSSpecialServicesEndiciaPrintedMessage2"; //Endicia
        private string EndiciaPrintedMessage3PropName = "USPSSpecialServicesEndiciaPrintedMessage3"; //Endicia


        /// <summary>
        /// Gets or sets the Tracking.
        /// </summary>
        public string Tracking
        {
            // Values pass through unparsed; the meaning of the stored text is left to callers.
            get { return Config.GetKeyValue(TrackingPropName, ""); }
            set { Config.SetKeyValue(TrackingPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the SignatureRequired.
        /// </summary>
        public string SignatureRequired
        {
            get { return Config.GetKeyValue(SignatureRequiredIfPropName, ""); }
            set { Config.SetKeyValue(SignatureRequiredIfPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the AdultSignatureRequired.
        /// </summary>
        public string AdultSignatureRequired
        {
            get { return Config.GetKeyValue(AdultSignatureRequiredIfPropName, ""); }
            set { Config.SetKeyValue(AdultSignatureRequiredIfPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the AdultSignatureRestrictedDeliveryIfPropName.
        /// </summary>
        public string AdultSignatureRestrictedDelivery
        {
            get { return Config.GetKeyValue(AdultSignatureRestrictedDeliveryIfPropName, ""); }
            set { Config.SetKeyValue(AdultSignatureRestrictedDeliveryIfPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the MultiParcel.
        /// </summary>
        public bool MultiParcel
        {
            get
            {
                string val = Config.GetKeyValue(MultiParcelPropName, "");
                // Unset or whitespace-only text reads as false.
                if (string.IsNullOrWhiteSpace(val)) { return false; }
                // The match on true ignores case, so the setter's True round-trips; any other text
                // gives false.
                if (val.ToLower() == "true") { return true; } else { return false; }
            }
            // Writes True or False from bool.ToString.
            set { Config.SetKeyValue(MultiParcelPropName, value.ToString(), false); }
        }
        /// <summary>
        /// Gets or sets the CarrierApp.
        /// </summary>
        public string CarrierApp
        {
            // When the key is unset, this reads as the Endicia member name of Carriers, so Endicia
            // is the default carrier application rather than an empty string.
            get { return Config.GetKeyValue(CarrierAppPropName, Carriers.Endicia.ToString()); }
            // Accepts any string, with no check that it names a Carriers member.
            set { Config.SetKeyValue(CarrierAppPropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the StampsWindowTitle.
        /// </summary>
        public string StampsWindowTitle
        {
            // Window titles are stored per application, so Stamps and Endicia each keep their own
            // value.
            get { return Config.GetKeyValue(StampsWindowTitlePropName, ""); }
            set { Config.SetKeyValue(StampsWindowTitlePropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the EndiciaWindowTitle.
        /// </summary>
        public string EndiciaWindowTitle
        {
            get { return Config.GetKeyValue(EndiciaWindowTitlePropName, ""); }
            set { Config.SetKeyValue(EndiciaWindowTitlePropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the StampsDotComPrintedMessage.
        /// </summary>
        public string StampsDotComPrintedMessage
        {
            get { return Config.GetKeyValue(PrintedMessagePropName, ""); }
            set { Config.SetKeyValue(PrintedMessagePropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the EndiciaPrintedMessage1.
        /// </summary>
        public string EndiciaPrintedMessage1
        {
            // Each Endicia line has its own key, so an empty line leaves the other two unchanged.
            get { return Config.GetKeyValue(EndiciaPrintedMessage1PropName, ""); }
            set { Config.SetKeyValue(EndiciaPrintedMessage1PropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the EndiciaPrintedMessage2.
        /// </summary>
        public string EndiciaPrintedMessage2
        {
            get { return Config.GetKeyValue(EndiciaPrintedMessage2PropName, ""); }
            set { Config.SetKeyValue(EndiciaPrintedMessage2PropName, value, false); }
        }
        /// <summary>
        /// Gets or sets the EndiciaPrintedMessage3.
        /// </summary>
        public string EndiciaPrintedMessage3
        {
            get { return Config.GetKeyValue(EndiciaPrintedMessage3PropName, ""); }
            set { Config.SetKeyValue(EndiciaPrintedMessage3PropName, value, false); }
        }
    }
}
