/*
 * Stores the generic carrier's export goods defaults as text in the shared key-value store:
 * schedule B number, gross weight with its unit, and units with a unit of measure. Only the
 * gross-weight unit has a fallback value.
 */
namespace EvlaVia.Configuration.Carrier.Generic.International
{
    public class ScheduleBGoods
    {

        private string ScheduleBNumberPropName = "GenericInternationalDocumentsEEIGoodsScheduleBNumber";
        private string GrossWeightPropName = "GenericInternationalDocumentsEEIGoodsGrossWeight";
        private string GrossWeightUOMPropName = "GenericInternationalDocumentsEEIGoodsGrossWeightUOM";
        /// <summary>
        /// These two keys use the shorter GenericInternationalDocuments prefix without the EEIGoods
        /// segment the three above carry.
        /// </summary>
        private string UnitsPropName = "GenericInternationalDocumentsUnits";
        private string UOMPropName = "GenericInternationalDocumentsUOM";


        public string ScheduleBNumber
        {
            get { return Config.GetKeyValue(ScheduleBNumberPropName, ""); }
            set { Config.SetKeyValue(ScheduleBNumberPropName, value); }
        }

        /// <summary>
        /// Kept as text with no numeric check, so any string is stored as given.
        /// </summary>
        public string GrossWeight
        {
            get { return Config.GetKeyValue(GrossWeightPropName, ""); }
            set { Config.SetKeyValue(GrossWeightPropName, value); }
        }

        public string GrossWeightUOM
        {
            // Falls back to 'Lbs'.
            get { return Config.GetKeyValue(GrossWeightUOMPropName, "Lbs"); }
            set { Config.SetKeyValue(GrossWeightUOMPropName, value); }
        }
        public string Units
        {
            get { return Config.GetKeyValue(UnitsPropName, ""); }
            set { Config.SetKeyValue(UnitsPropName, value); }
        }
        public string UOM
        {
            get { return Config.GetKeyValue(UOMPropName, ""); }
            set { Config.SetKeyValue(UOMPropName, value); }
        }

    }
}
