/*
 * Prepares Endicia international goods. The commercial-invoice flag comes from the USPS
 * configuration, and each good gets USD as its currency and blank NAFTA preference criterion and
 * producer.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.Endicia
{
    public class EndiciaInternationalGoodTransformer : InternationalGoodTransformer
    {
        private static EvlaVia.Configuration.Carrier.USPS.USPSConfig USPS => Config.Carrier.USPS;
       
        internal override void InitializeConfigurationFields()
        {
            isCommercialInvoice = USPS.International.CommercialInvoice.IsCreateCommercialInvoice;
           

        }

        internal override void CarrierTransformation(SLInternationalGood internationalGood, OrderDetail orderDetail)
        {

                // This is hard-coded: orderDetail is not read, and the same values are set for
                // every good.
                internationalGood.InvoiceEEICN22CurrencyCode = "USD";

                internationalGood.NAFTAPreferenceCriterion = "";
                internationalGood.NAFTAProducer = "";
           
        }
    }
}
