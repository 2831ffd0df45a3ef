/*
 * Holds the international report choices, each read from and written to the shared configuration
 * store under a fixed key on every access, with no cached copy. The three print choices are plain
 * strings with an empty fallback. The two flags are stored as text, and the getters turn them into
 * bools.
 */
namespace EvlaVia.Configuration.SystemSetup.Reports
{
    public class InternationalReports
    {
        /// <summary>
        /// The key string is what the store knows this value by; changing it leaves earlier saved
        /// values unreachable.
        /// </summary>
        private string PrintNaftaIfPropName = "SystemSetupInternationalReportsPrintNaftaIf";

        public string PrintNaftaIf
        {
            get => Config.GetKeyValue(PrintNaftaIfPropName, "");
            set => Config.SetKeyValue(PrintNaftaIfPropName, value);
        }

        private string PrintCommercialInvIfPropName = "SystemSetupInternationalReportsPrintCommercialInvIf";

        public string PrintCommercialInvIf
        {
            get => Config.GetKeyValue(PrintCommercialInvIfPropName, "");
            set => Config.SetKeyValue(PrintCommercialInvIfPropName, value);
        }

        private string PrintSEDIfPropName = "SystemSetupInternationalReportsPrintSEDIf";

        public string PrintSEDIf
        {
            get => Config.GetKeyValue(PrintSEDIfPropName, "");
            set => Config.SetKeyValue(PrintSEDIfPropName, value);
        }

        private string IsLtlFreightShipmentsPropName = "SystemSetupInternationalReportsLtlFreightShipments";
        public bool IsLtlFreightShipments
        {
            get
            {
                var val = Config.GetKeyValue(IsLtlFreightShipmentsPropName, "");
                // Empty, null or whitespace text reads as false; otherwise a case-insensitive
                // match on "true" decides, so the setter's "True" reads back true but " true" with
                // a leading space reads false.
                if (string.IsNullOrWhiteSpace(val))
                {
                    return false;
                }
                else
                {
                    if (val.ToLower() == "true") return true;
                    else return false;
                }
            }
            set
            {
                Config.SetKeyValue(IsLtlFreightShipmentsPropName, value.ToString());
            }
        }

        /// <summary>
        /// The stored key says LtlGenericShipments, unlike the property name; renaming the property
        /// leaves the key, and its saved value, unchanged.
        /// </summary>
        private string IsGenericShipmentsPropName = "SystemSetupInternationalReportsLtlGenericShipments";
        public bool IsGenericShipments
        {
            get
            {
                var val = Config.GetKeyValue(IsGenericShipmentsPropName, "");
                if (string.IsNullOrWhiteSpace(val))
                {
                    return false;
                }
                else
                {
                    if (val.ToLower() == "true") return true;
                    else return false;
                }
            }
            set
            {
                Config.SetKeyValue(IsGenericShipmentsPropName, value.ToString());
            }
        }
    }
}
