using EvlaVia.Configuration;

namespace EvlaVia.Library.Transformers.Inbound.DHL
{
	public class DhlInternationalGoodTransformer : InternationalGoodTransformer
	{
		private static EvlaVia.Configuration.Carrier.DHL.InternationalDocuments.InternationalDocumentsConfig kgGlobal => Config.Carrier.DHL.InternationalDocuments;
		internal override void InitializeConfigurationFields()
		{
			scheduleBNumberField = kgGlobal.EEIGoods.ScheduleBNumber;
			grossWeightField = kgGlobal.EEIGoods.GrossWeight;
			grossWeightUOM = kgGlobal.EEIGoods.GrossWeightUOM;
			isCommericialInvoice = kgGlobal.CommercialInvoice.IsCreateCommercialInvoice;
			goodsQualifyForNaftaIfConfig = kgGlobal.NAFTA.GoodsQualifyForNAFTAIf;
		}
		internal override void CarrierTransformation(Configuration.Entities.SLInternationalGood internationalGood, Configuration.Entities.OrderDetail orderDetail)
		{
			internationalGood.EEICOGrossWeight = Expressions.FormulaHelper.GetNullableDoubleResult(grossWeightField, shipRequest);
			internationalGood.EEICOLBSorKgs = grossWeightUOM;
			internationalGood.EEIScheduleBNumber = Expressions.FormulaHelper.GetStringResult(scheduleBNumberField, shipRequest);
			internationalGood.InvoiceEEICN22CurrencyCode = kgGlobal.CommercialInvoice.CurrencyCode;
			internationalGood.IsNAFTAPrintGoodOnNAFTAStr = internationalGood.IsNAFTAPrintGoodOnNAFTA ? "true" : "false";
			internationalGood.NAFTAPreferenceCriterion = Expressions.FormulaHelper.GetStringResult(kgGlobal.NAFTA.PreferenceCriterion, shipRequest);
			internationalGood.NAFTAProducer = Expressions.FormulaHelper.GetStringResult(kgGlobal.NAFTA.ProducerCode, shipRequest);
			internationalGood.NAFTANetCostMethod = kgGlobal.NAFTA.NetCost;
		}
	}
}
