using EvlaVia.Configuration.Config.Carrier;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.Endicia
{
    public class EndiciaInternationalGoodTransformer : InternationalGoodTransformer
    {
       
        internal override void InitializeConfigurationFields()
        {
            isCommericialInvoice = USPS.International.CommercialInvoice.IsCreateCommercialInvoice;
           

        }

        internal override void CarrierTransformation(SLInternationalGood internationalGood, OrderDetail orderDetail)
        {

                internationalGood.InvoiceEEICN22CurrencyCode = "USD";

                internationalGood.NAFTAPreferenceCriterion = "";
                internationalGood.NAFTAProducer = "";
           
        }
    }
}
