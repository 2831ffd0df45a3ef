/*
 * Holds four PurolatorU reference settings, each a pair of a boolean IsFixed flag and a text value
 * under its own key. Flags are stored as bool.ToString() and read back as true only when the
 * stored text equals "true", ignoring case; empty, whitespace or any other text gives false. Text
 * values pass through unchanged with an empty fallback. Nothing here ties a flag to its value, so
 * callers decide how each pair is used.
 */
using EvlaVia.Common;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorU.GeneralSetup
{
    public class AdditionalFields
    {
        private string IsFixedReference1PropName = "PurolatorUGeneralSetupAdditionalFieldsIsFixedReference1";
        public bool IsFixedReference1
        {
            get
            {
                var value = Config.GetKeyValue(IsFixedReference1PropName, "");
                // An empty or whitespace result from Config, including the empty fallback, reads
                // as false.
                if (string.IsNullOrWhiteSpace(value))
                    return false;
                // ToLower lets the "True" written by the setter match. Surrounding spaces are not
                // trimmed, so " True" reads as false.
                if (value.ToLower() == "true")
                    return true;
                return false;
            }
            set
            {
                // bool.ToString() gives "True" or "False", the form the getter expects.
                Config.SetKeyValue(IsFixedReference1PropName, value.ToString());
            }
        }

        private string Reference1PropName = "PurolatorUGeneralSetupAdditionalFieldsReference1";
        /// <summary>
        /// Saved and returned as given; setting Reference1 leaves IsFixedReference1 unchanged.
        /// </summary>
        public string Reference1
        {
            get
            {
                return Config.GetKeyValue(Reference1PropName, "");
            }
            set
            {
                Config.SetKeyValue(Reference1PropName, value);
            }
        }

        private string IsFixedReference2PropName = "PurolatorUGeneralSetupAdditionalFieldsIsFixedReference2";
        /// <summary>
        /// The Reference2 pair follows the same rules as Reference1, under keys ending in
        /// Reference2.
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
                return false;
            }
            set
            {
                Config.SetKeyValue(IsFixedReference2PropName, value.ToString());
            }
        }

        private string Reference2PropName = "PurolatorUGeneralSetupAdditionalFieldsReference2";
        public string Reference2
        {
            get
            {
                return Config.GetKeyValue(Reference2PropName, "");
            }
            set
            {
                Config.SetKeyValue(Reference2PropName, value);
            }
        }

        private string IsFixedPurchaseOrderPropName = "PurolatorUGeneralSetupAdditionalFieldsIsFixedPurchaseOrder";
        /// <summary>
        /// The purchase order flag is parsed like the reference flags and stored independently of
        /// PurchaseOrder.
        /// </summary>
        public bool IsFixedPurchaseOrder
        {
            get
            {
                var value = Config.GetKeyValue(IsFixedPurchaseOrderPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;
                if (value.ToLower() == "true")
                    return true;
                return false;
            }
            set
            {
                Config.SetKeyValue(IsFixedPurchaseOrderPropName, value.ToString());
            }
        }

        private string PurchaseOrderPropName = "PurolatorUGeneralSetupAdditionalFieldsPurchaseOrder";
        public string PurchaseOrder
        {
            get
            {
                return Config.GetKeyValue(PurchaseOrderPropName, "");
            }
            set
            {
                Config.SetKeyValue(PurchaseOrderPropName, value);
            }
        }

        private string IsFixedNotesPropName = "PurolatorUGeneralSetupAdditionalFieldsIsFixedNotes";
        /// <summary>
        /// Notes flag with the same lenient parsing, false whenever the stored text is not "true".
        /// </summary>
        public bool IsFixedNotes
        {
            get
            {
                var value = Config.GetKeyValue(IsFixedNotesPropName, "");
                if (string.IsNullOrWhiteSpace(value))
                    return false;
                if (value.ToLower() == "true")
                    return true;
                return false;
            }
            set
            {
                Config.SetKeyValue(IsFixedNotesPropName, value.ToString());
            }
        }

        private string NotesPropName = "PurolatorUGeneralSetupAdditionalFieldsNotes";
        /// <summary>
        /// Free text stored as given, with no length limit or trimming applied here.
        /// </summary>
        public string Notes
        {
            get
            {
                return Config.GetKeyValue(NotesPropName, "");
            }
            set
            {
                Config.SetKeyValue(NotesPropName, value);
            }
        }
    }
}
