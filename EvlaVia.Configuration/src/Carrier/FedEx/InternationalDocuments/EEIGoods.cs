/*
 * Keeps three export-goods settings for shipping documents as text in the shared Config key store,
 * among them a gross weight and its unit of measure.
 */
using System;

namespace EvlaVia.Configuration.Carrier.FedEx.InternationalDocuments
{
    public class EEIGoods
    {
        private String ScheduleBNumberPropName = "UPSInternationalDocumentsEEIGoodsScheduleBNumber";
        public String ScheduleBNumber
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(ScheduleBNumberPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(ScheduleBNumberPropName, value, false); }
        }

        private String GrossWeightPropName = "UPSInternationalDocumentsEEIGoodsGrossWeight";
        public String GrossWeight
        {
            // Weight is kept as text and is not parsed as a number here, so any string
            // round-trips.
            get { return EvlaVia.Configuration.Config.GetKeyValue(GrossWeightPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(GrossWeightPropName, value, false); }
        }

        private String GrossWeightUOMPropName = "UPSInternationalDocumentsEEIGoodsGrossWeightUOM";
        public String GrossWeightUOM
        {
            // Unlike the other values, an unset unit returns "Lbs" rather than an empty string.
            get { return EvlaVia.Configuration.Config.GetKeyValue(GrossWeightUOMPropName, "Lbs"); }
            set { EvlaVia.Configuration.Config.SetKeyValue(GrossWeightUOMPropName, value, false); }
        }
    }
}
