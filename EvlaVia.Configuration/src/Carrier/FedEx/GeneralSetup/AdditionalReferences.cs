/*
 * Maps FedEx additional-reference settings onto the shared Config key store: three pairs of an "is
 * fixed" flag and a text value (invoice number, shipment ID, delivery instructions), plus two file
 * path strings. Every getter reads its key fresh and every setter writes straight through with
 * false as the last argument, so the object holds nothing beyond the key names. Flags are stored
 * as the text of bool.ToString() and parsed back by lowercasing and comparing with "true".
 */
using System;

namespace EvlaVia.Configuration.Carrier.FedEx.GeneralSetup
{
    public class AdditionalReferences
    {
        /// <summary>
        /// The flag is saved under this key; renaming it leaves any value already stored unread.
        /// </summary>
        private String IsFixedInvoiceNumberPropName = "FedExGeneralSetupAdditionalReferencesIsFixedInvoiceNumber";
        public bool IsFixedInvoiceNumber
        {
            get
            {
                String IsFixedInvoiceNumberData = EvlaVia.Configuration.Config.GetKeyValue(IsFixedInvoiceNumberPropName, "");
                // Null, empty or whitespace-only text means the flag was never set, so it reads as
                // false.
                if (String.IsNullOrWhiteSpace(IsFixedInvoiceNumberData))
                {
                    return false;
                }
                else
                {
                    // Example: stored "True" lowercases to "true" and gives true, and so does
                    // "TRUE"; " true" with a leading space or "1" gives false, since nothing is
                    // trimmed or parsed as a number.
                    if (IsFixedInvoiceNumberData.ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
            }
            // Writes "True" or "False", which the getter above reads back after lowercasing.
            set { EvlaVia.Configuration.Config.SetKeyValue(IsFixedInvoiceNumberPropName, value.ToString(),false); }
        }

        private String InvoiceNumberPropName = "FedExGeneralSetupAdditionalReferencesInvoiceNumber";
        public String InvoiceNumber
        {
            // Returns the empty default when the key is unset.
            get { return EvlaVia.Configuration.Config.GetKeyValue(InvoiceNumberPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(InvoiceNumberPropName, value, false); }
        }

        private String IsFixedShipmentIDPropName = "FedExGeneralSetupAdditionalReferencesIsFixedShipmentID";
        public bool IsFixedShipmentID
        {
            get
            {
                String IsFixedShipmentIDData = EvlaVia.Configuration.Config.GetKeyValue(IsFixedShipmentIDPropName, "");
                // Parsed the same way as IsFixedInvoiceNumber: blank text, or anything other than
                // "true" in any letter case, yields false.
                if (String.IsNullOrWhiteSpace(IsFixedShipmentIDData))
                {
                    return false;
                }
                else
                {
                    if (IsFixedShipmentIDData.ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
            }
            set { EvlaVia.Configuration.Config.SetKeyValue(IsFixedShipmentIDPropName, value.ToString(),false); }
        }

        private String ShipmentIDPropName = "FedExGeneralSetupAdditionalReferencesShipmentID";
        public String ShipmentID
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(ShipmentIDPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(ShipmentIDPropName, value, false); }
        }

        private String IsFixedDeliveryInstrsPropName = "FedExGeneralSetupAdditionalReferencesIsFixedDeliveryInstrs";
        public bool IsFixedDeliveryInstrs
        {
            get
            {
                String IsFixedDeliveryInstrsData = EvlaVia.Configuration.Config.GetKeyValue(IsFixedDeliveryInstrsPropName, "");
                // Each flag has its own key, so setting one leaves the other two as they were.
                if (String.IsNullOrWhiteSpace(IsFixedDeliveryInstrsData))
                {
                    return false;
                }
                else
                {
                    if (IsFixedDeliveryInstrsData.ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
            }
            set { EvlaVia.Configuration.Config.SetKeyValue(IsFixedDeliveryInstrsPropName, value.ToString(),false); }
        }

        private String DeliveryInstrsPropName = "FedExGeneralSetupAdditionalReferencesDeliveryInstrs";
        public String DeliveryInstrs
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(DeliveryInstrsPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(DeliveryInstrsPropName, value, false); }
        }

        private String FilePathINPropName = "FedExGeneralSetupAdditionalReferencesFilePathIN";
        public String FilePathIN
        {
            // Path text is passed through as given; nothing here checks that it exists or is well
            // formed.
            get { return EvlaVia.Configuration.Config.GetKeyValue(FilePathINPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(FilePathINPropName, value, false); }
        }

        private String FilePathOUTPropName = "FedExGeneralSetupAdditionalReferencesFilePathOUT";
        public String FilePathOUT
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(FilePathOUTPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(FilePathOUTPropName, value, false); }
        }
    }
}
