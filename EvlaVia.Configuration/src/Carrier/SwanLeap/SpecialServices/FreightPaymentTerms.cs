/*
 * Keeps three SwanLeap freight payment settings as text in the shared Config key store. The EvneRo
 * key prefix keeps them apart from the FedEx class with the same name.
 */
using System;

namespace EvlaVia.Configuration.Carrier.SwanLeap.SpecialServices
{
    public class FreightPaymentTerms
    {
        private String BillRecipientIfPropName = "EvneRoSpecialServicesFreightPaymentTermsBillRecipientIf";
        public String BillRecipientIf
        {
            // Empty when unset; it is not parsed into a rule here.
            get { return EvlaVia.Configuration.Config.GetKeyValue(BillRecipientIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(BillRecipientIfPropName, value, false); }
        }

        private String Bill3rdPartyIfPropName = "EvneRoSpecialServicesFreightPaymentTermsBill3rdPartyIf";
        public String Bill3rdPartyIf
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(Bill3rdPartyIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(Bill3rdPartyIfPropName, value, false); }
        }

        private String BillConsigneeIfPropName = "EvneRoSpecialServicesFreightPaymentTermsBillConsigneeIf";
        public String BillConsigneeIf
        {
            // Passed through unchanged in both directions.
            get { return EvlaVia.Configuration.Config.GetKeyValue(BillConsigneeIfPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(BillConsigneeIfPropName, value, false); }
        }
    }
}
