/*
 * Groups the Banyan special-service settings: five sub-objects are created in the constructor so
 * they start non-null. The quotation flag has no backing field; it is read and written through
 * Config on each access, under a fixed key.
 */
using EvlaVia.Configuration.Carrier.Banyan.SpecialServices;
using System;

namespace EvlaVia.Configuration.Carrier.Banyan.SpecialServices
{
    public class SpecialServiceConfig
    {
        public SpecialServiceConfig()
        {
            FreightPaymentTerms = new FreightPaymentTerms();
            PickUpAccessorials = new PickUpAccessorials();
            DeliveryAccessorials1 = new DeliveryAccessorials1();
            DeliveryAccessorials2 = new DeliveryAccessorials2();
            DeliveryAccessorials3 = new DeliveryAccessorials3();
        }

        /// <summary>
        /// The getter and setter share this key, so a value written by one is read back by the
        /// other.
        /// </summary>
        string IsEnableSalesOrderQuotationPropName = "BanyanSpecialServiceIsEnableSalesOrderQuotation";

        public FreightPaymentTerms FreightPaymentTerms { get; set; }
        public PickUpAccessorials PickUpAccessorials { get; set; }
        public DeliveryAccessorials1 DeliveryAccessorials1 { get; set; }
        public DeliveryAccessorials2 DeliveryAccessorials2 { get; set; }
        public DeliveryAccessorials3 DeliveryAccessorials3 { get; set; }
        public bool IsEnableSalesOrderQuotation
        {
            get
            {
                // An empty default makes a missing key return false. Only "true" in any letter
                // case returns true: "TRUE" gives true, while "yes" or "1" give false.
                var tmp = Config.GetKeyValue(IsEnableSalesOrderQuotationPropName, "");
                if (string.IsNullOrWhiteSpace(tmp))
                {
                    return false;
                }

                if (tmp.ToLower() == "true")
                {
                    return true;
                }
                return false;

            }
            set
            {
                // bool.ToString() writes "True" or "False", which the getter's lower-case
                // comparison reads back correctly.
                Config.SetKeyValue(IsEnableSalesOrderQuotationPropName, value.ToString(), false);
            }
        }

    }
}
