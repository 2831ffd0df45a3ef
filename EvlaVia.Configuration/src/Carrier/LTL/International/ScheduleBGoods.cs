/*
 * Stores the freight carrier's export goods defaults as text in the shared key-value store:
 * schedule B number, gross weight with its unit, and units with a unit of measure. Only the
 * gross-weight unit gets a fallback.
 */
namespace EvlaVia.Configuration.Carrier.LTL.International
{
	public class ScheduleBGoods
	{

		private string ScheduleBNumberPropName = "LTLInternationalDocumentsEEIGoodsScheduleBNumber";
		private string GrossWeightPropName = "LTLInternationalDocumentsEEIGoodsGrossWeight";
		private string GrossWeightUOMPropName = "LTLInternationalDocumentsEEIGoodsGrossWeightUOM";
        /// <summary>
        /// These two keys use a shorter prefix than the three above, with no EEIGoods segment.
        /// </summary>
        private string UnitsPropName = "LTLInternationalDocumentsUnits";
        private string UOMPropName = "LTLInternationalDocumentsUOM";

        public string ScheduleBNumber
		{
			get { return Config.GetKeyValue(ScheduleBNumberPropName, ""); }
			set { Config.SetKeyValue(ScheduleBNumberPropName, value); }
		}

		/// <summary>
		/// Kept as text with no numeric check, so '12.5' and 'abc' are both stored as given.
		/// </summary>
		public string GrossWeight
		{
			get { return Config.GetKeyValue(GrossWeightPropName, ""); }
			set { Config.SetKeyValue(GrossWeightPropName, value); }
		}

		public string GrossWeightUOM
		{
			// Falls back to 'Lbs'.
			get { return Config.GetKeyValue(GrossWeightUOMPropName,"Lbs"); }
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
