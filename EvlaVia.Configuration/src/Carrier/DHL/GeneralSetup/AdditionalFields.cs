/*
 * Stores four additional shipment fields, two references, a package match description and special
 * shipment instructions, each as a text value with a companion flag. Properties read and write
 * Config on every access, and every instance uses the same key strings, so no instance keeps its
 * own copy of a value. Flags are stored as "True" or "False" text and parsed on read; text values
 * pass through unchanged.
 */
using System;

namespace EvlaVia.Configuration.Carrier.DHL.GeneralSetup
{
    public class AdditionalFields
    {
        string IsFixedReference1PropName = "DHLGeneralSetupAdditionalFieldsIsFixedReference1";
        /// <summary>
        /// Blank or missing reads false, and only "true" in any letter case reads true, so "yes",
        /// "1" or " true " with spaces read false.
        /// </summary>
        public bool IsFixedReference1
        {
            get
            {
                var value = Config.GetKeyValue(IsFixedReference1PropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            // bool.ToString yields "True" or "False", and the getter's ToLower makes that round
            // trip back to the same value.
            set { Config.SetKeyValue(IsFixedReference1PropName, value.ToString()); }
        }


        string Reference1PropName = "DHLGeneralSetupAdditionalFieldsReference1";
        /// <summary>
        /// Reference1 is stored separately from its flag, so setting the flag neither clears nor
        /// fills the text.
        /// </summary>
        public string Reference1
        {
            get { return Config.GetKeyValue(Reference1PropName, ""); }
            set { Config.SetKeyValue(Reference1PropName, value); }
        }

        string IsFixedReference2PropName = "DHLGeneralSetupAdditionalFieldsIsFixedReference2";
        /// <summary>
        /// Same rule as IsFixedReference1 under its own key, so the two references are configured
        /// independently.
        /// </summary>
        public bool IsFixedReference2
        {
            get
            {
                var value = Config.GetKeyValue(IsFixedReference2PropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsFixedReference2PropName, value.ToString()); }
        }


        string Reference2PropName = "DHLGeneralSetupAdditionalFieldsReference2";
        public string Reference2
        {
            get { return Config.GetKeyValue(Reference2PropName, ""); }
            set { Config.SetKeyValue(Reference2PropName, value); }
        }

        string IsFixedPackageMatchDescPropName = "DHLGeneralSetupAdditionalFieldsIsFixedPackageMatchDesc";
        /// <summary>
        /// Follows the same flag parsing; its text partner is PackageMatchDesc.
        /// </summary>
        public bool IsFixedPackageMatchDesc
        {
            get
            {
                var value = Config.GetKeyValue(IsFixedPackageMatchDescPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsFixedPackageMatchDescPropName, value.ToString()); }
        }


        string PackageMatchDescPropName = "DHLGeneralSetupAdditionalFieldsPackageMatchDesc";
        /// <summary>
        /// Stored verbatim, with no length or content checks.
        /// </summary>
        public string PackageMatchDesc
        {
            get { return Config.GetKeyValue(PackageMatchDescPropName, ""); }
            set { Config.SetKeyValue(PackageMatchDescPropName, value); }
        }


        string IsFixedShipmentSpecialInstPropName = "DHLGeneralSetupAdditionalFieldsIsFixedShipmentSpecialInst";
        /// <summary>
        /// Same flag parsing as the reference flags.
        /// </summary>
        public bool IsFixedShipmentSpecialInst
        {
            get
            {
                var value = Config.GetKeyValue(IsFixedShipmentSpecialInstPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                if (value.ToLower() == "true")
                    return true;
                else
                    return false;
            }
            set { Config.SetKeyValue(IsFixedShipmentSpecialInstPropName, value.ToString()); }
        }

        string ShipmentSpecialInstPropName = "DHLGeneralSetupAdditionalFieldsShipmentSpecialInst";
        /// <summary>
        /// Instruction text is saved as given and read with an empty-string fallback.
        /// </summary>
        public string ShipmentSpecialInst
        {
            get { return Config.GetKeyValue(ShipmentSpecialInstPropName, ""); }
            set { Config.SetKeyValue(ShipmentSpecialInstPropName, value); }
        }
    }
}
