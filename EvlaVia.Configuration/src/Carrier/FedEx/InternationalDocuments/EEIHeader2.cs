/*
 * Holds FedEx EEI header settings for an email notification flag with its address and for whether
 * the consignee matches the ship-to party, plus the ultimate consignee type as text. All four
 * properties read and write the shared Config key store directly on each call, so no state lives
 * in the object.
 */
using System;

namespace EvlaVia.Configuration.Carrier.FedEx.InternationalDocuments
{
    public class EEIHeader2
    {
        private String EmailNotificationPropName = "FedExInternationalDocumentsEEIHeader2EmailNotification";
        public bool IsEmailNotification
        {
            get
            {
                String EmailNotificationData = EvlaVia.Configuration.Config.GetKeyValue(EmailNotificationPropName, "");
                // Null, empty or whitespace text reads as false.
                if (String.IsNullOrWhiteSpace(EmailNotificationData))
                {
                    return false;
                }
                else
                {
                    // Example: "true" or "True" returns true; "false", "no" or " true" with a
                    // leading space returns false.
                    if (EmailNotificationData.ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
            }
            set { EvlaVia.Configuration.Config.SetKeyValue(EmailNotificationPropName, value.ToString(), false); }
        }

        private String EmailAddressPropName = "FedExInternationalDocumentsEEIHeader2EmailAddress";
        public String EmailAddress
        {
            // The address is not validated here; it is whatever text Config returns, empty by
            // default.
            get { return EvlaVia.Configuration.Config.GetKeyValue(EmailAddressPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(EmailAddressPropName, value, false); }
        }

        private String ConsigneeSameAsShipToPropName = "FedExInternationalDocumentsEEIHeader2ConsigneeSameAsShipTo";
        public bool IsConsigneeSameAsShipTo
        {
            get
            {
                String ConsigneeSameAsShipToData = EvlaVia.Configuration.Config.GetKeyValue(ConsigneeSameAsShipToPropName, "");
                // Defaults to false when the key was never written.
                if (String.IsNullOrWhiteSpace(ConsigneeSameAsShipToData))
                {
                    return false;
                }
                else
                {
                    if (ConsigneeSameAsShipToData.ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
            }
            // Writes bool.ToString(), which the getter's lowercase match reads back.
            set { EvlaVia.Configuration.Config.SetKeyValue(ConsigneeSameAsShipToPropName, value.ToString(), false); }
        }

        private String UltimateConsigneeTypePropName = "FedExInternationalDocumentsEEIHeader2UltimateConsigneeType";
        public String UltimateConsigneeType
        {
            // Empty when unset; no set of consignee types is enforced here.
            get { return EvlaVia.Configuration.Config.GetKeyValue(UltimateConsigneeTypePropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(UltimateConsigneeTypePropName, value, false); }
        }
    }
}
