/*
 * Holds PurolatorC export goods settings as plain strings in Config, read on each get and written
 * on each set.
 */
using EvlaVia.Common;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorC.InternationalDocuments
{
    public class EEIGoods
    {
        private string ScheduleBNumberPropName = "PurolatorCInternationalDocumentsEEIGoodsScheduleBNumber";
        /// <summary>
        /// Stored as given, without any format check on the number.
        /// </summary>
        public string ScheduleBNumber
        {
            get
            {
                return Config.GetKeyValue(ScheduleBNumberPropName, "");
            }
            set
            {
                Config.SetKeyValue(ScheduleBNumberPropName, value);
            }
        }

        private string GrossWeightPropName = "PurolatorCInternationalDocumentsEEIGoodsGrossWeight";
        /// <summary>
        /// Weight is kept as text and not tied to GrossWeightUOM; converting between units is left
        /// to callers.
        /// </summary>
        public string GrossWeight
        {
            get
            {
                return Config.GetKeyValue(GrossWeightPropName, "");
            }
            set
            {
                Config.SetKeyValue(GrossWeightPropName, value);
            }
        }

        private string GrossWeightUOMPropName = "PurolatorCInternationalDocumentsEEIGoodsGrossWeightUOM";
        public string GrossWeightUOM
        {
            get
            {
                // Only GrossWeightUOM has a non-empty fallback, "Lbs", and the setter accepts any
                // unit text.
                return Config.GetKeyValue(GrossWeightUOMPropName, "Lbs");
            }
            set
            {
                Config.SetKeyValue(GrossWeightUOMPropName, value);
            }
        }

        /// <summary>
        /// The Units and UOM keys start with PurolatorCInternationalDocuments and lack the EEIGoods
        /// segment used by the other keys here, so their values are found only under these exact
        /// strings.
        /// </summary>
        private string UnitsPropName = "PurolatorCInternationalDocumentsUnits";
        public string Units
        {
            get
            {
                return Config.GetKeyValue(UnitsPropName, "");
            }
            set
            {
                Config.SetKeyValue(UnitsPropName, value);
            }
        }

        private string UOMPropName = "PurolatorCInternationalDocumentsUOM";
        public string UOM
        {
            get
            {
                return Config.GetKeyValue(UOMPropName, "");
            }
            set
            {
                Config.SetKeyValue(UOMPropName, value);
            }
        }
    }
}
