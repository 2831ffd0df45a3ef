/*
 * Fills DHL-specific export fields on each international good from the DHL international-documents
 * configuration. InitializeConfigurationFields copies configuration into base-class fields, and
 * CarrierTransformation then evaluates the formula-based ones against the ship request for a good.
 */
using EvlaVia.Configuration;

namespace EvlaVia.Library.Transformers.Inbound.DHL
{
	public class DhlInternationalGoodTransformer : InternationalGoodTransformer
	{
		private static EvlaVia.Configuration.Carrier.DHL.InternationalDocuments.InternationalDocumentsConfig InternationalDocuments => Config.Carrier.DHL.InternationalDocuments;
		/// <summary>
		/// Schedule B number and gross weight are kept as formula text here and only evaluated per
		/// good later; the weight unit and invoice flag are taken as literal values.
		/// </summary>
		internal override void InitializeConfigurationFields()
		{
			scheduleBNumberField = InternationalDocuments.EEIGoods.ScheduleBNumber;
			grossWeightField = InternationalDocuments.EEIGoods.GrossWeight;
			grossWeightUOM = InternationalDocuments.EEIGoods.GrossWeightUOM;
			isCommercialInvoice = InternationalDocuments.CommercialInvoice.IsCreateCommercialInvoice;
			goodsQualifyForNaftaIfConfig = InternationalDocuments.NAFTA.GoodsQualifyForNAFTAIf;
		}
		internal override void CarrierTransformation(Configuration.Entities.SLInternationalGood internationalGood, Configuration.Entities.OrderDetail orderDetail)
		{
			internationalGood.EEICOGrossWeight = Expressions.FormulaHelper.GetNullableDoubleResult(grossWeightField, shipRequest);
			internationalGood.EEICOLBSorKgs = grossWeightUOM;
			internationalGood.EEIScheduleBNumber = Expressions.FormulaHelper.GetStringResult(scheduleBNumberField, shipRequest);
			internationalGood.InvoiceEEICN22CurrencyCode = InternationalDocuments.CommercialInvoice.CurrencyCode;
			// Derived from the boolean already on the good, so that flag must be set before this
			// call for the string to match.
			internationalGood.IsNAFTAPrintGoodOnNAFTAStr = internationalGood.IsNAFTAPrintGoodOnNAFTA ? "true" : "false";
			internationalGood.NAFTAPreferenceCriterion = Expressions.FormulaHelper.GetStringResult(InternationalDocuments.NAFTA.PreferenceCriterion, shipRequest);
			internationalGood.NAFTAProducer = Expressions.FormulaHelper.GetStringResult(InternationalDocuments.NAFTA.ProducerCode, shipRequest);
			internationalGood.NAFTANetCostMethod = InternationalDocuments.NAFTA.NetCost;
		}
	}
}
