/*
 * Groups the five FedEx international-document sections and creates them all in the constructor,
 * so each property is non-null until a caller assigns over it. The sections keep their data in the
 * shared Config store, so a replacement instance still sees the same values.
 */
namespace EvlaVia.Configuration.Carrier.FedEx.InternationalDocuments
{
    public class InternationalDocumentsConfig
    {
        public InternationalDocumentsConfig()
        {
            CommercialInvoice = new EvlaVia.Configuration.Carrier.FedEx.InternationalDocuments.CommercialInvoice();
            EEIHeader1 = new EvlaVia.Configuration.Carrier.FedEx.InternationalDocuments.EEIHeader1();
            EEIHeader2 = new EvlaVia.Configuration.Carrier.FedEx.InternationalDocuments.EEIHeader2();
            NAFTA = new EvlaVia.Configuration.Carrier.FedEx.InternationalDocuments.NAFTA();
            EEIGoods = new EvlaVia.Configuration.Carrier.FedEx.InternationalDocuments.EEIGoods();
        }
        public CommercialInvoice CommercialInvoice { get; set; }
        public EEIHeader1 EEIHeader1 { get; set; }
        public EEIHeader2 EEIHeader2 { get; set; }
        public NAFTA NAFTA { get; set; }
        public EEIGoods EEIGoods { get; set; }
    }
}
