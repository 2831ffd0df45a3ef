/*
 * Groups the PurolatorC international document settings, building CommercialInvoice, NAFTA,
 * EEIGoods and General in the constructor so none starts null. Each reads Config live, so new
 * instances see the same stored values.
 */
namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorC.InternationalDocuments
{
    public class InternationalDocumentsConfig
    {
        public InternationalDocumentsConfig()
        {
            CommercialInvoice = new CommercialInvoice();
            NAFTA = new NAFTA();
            EEIGoods = new EEIGoods();
            General = new General();
        }

        public CommercialInvoice CommercialInvoice { get; set; }

        public NAFTA NAFTA { get; set; }

        public EEIGoods EEIGoods { get; set; }

        public General General { get; set; }
    }
}
