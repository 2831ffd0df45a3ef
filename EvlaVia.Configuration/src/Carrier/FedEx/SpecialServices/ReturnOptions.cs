/*
 * Stores FedEx return-option settings as text in the shared Config key store, reading and writing
 * on every access: an item description, an email target for the label, an expiration value and an
 * email message.
 */
using System;

namespace EvlaVia.Configuration.Carrier.FedEx.SpecialServices
{
    public class ReturnOptions
    {
        private String ItemDescriptionPropName = "FedExSpecialServicesReturnOptionsItemDescription";
        public String ItemDescription
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(ItemDescriptionPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(ItemDescriptionPropName, value, false); }
        }

        private String EmailLabelToPropName = "FedExSpecialServicesReturnOptionsEmailLabelTo";
        public String EmailLabelTo
        {
            // Empty when unset; the address is not validated here.
            get { return EvlaVia.Configuration.Config.GetKeyValue(EmailLabelToPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(EmailLabelToPropName, value, false); }
        }

        private String ExpirationDatePropName = "FedExSpecialServicesReturnOptionsExpirationDate";
        public String ExpirationDate
        {
            // When unset this returns "21" rather than an empty string; the value is text and is
            // not parsed as a number or a date here.
            get { return EvlaVia.Configuration.Config.GetKeyValue(ExpirationDatePropName, "21"); }
            set { EvlaVia.Configuration.Config.SetKeyValue(ExpirationDatePropName, value, false); }
        }

        private String EmailReturnMessagePropName = "FedExSpecialServicesReturnOptionsEmailReturnMessage";
        public String EmailReturnMessage 
        {
            // Message text passes through unchanged.
            get { return EvlaVia.Configuration.Config.GetKeyValue(EmailReturnMessagePropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(EmailReturnMessagePropName, value, false); }
        }
    }

}
