using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.UPS
{
    public class UpsInternationalGoodTransformer : InternationalGoodTransformer
    {
        internal override void InitializeConfigurationFields()
        {
            var documents = Config.Carrier.UPS.InternationalDocuments;
            scheduleBNumberField = documents.EEIGoods.ScheduleBNumber;
            grossWeightField = documents.EEIGoods.GrossWeight;
            grossWeightUOM = documents.EEIGoods.GrossWeightUOM;
            isCommercialInvoice = documents.CommercialInvoice.IsCreateCommercialInvoice;
            isPrintGoodsOnEEI = documents.EEIHeader1.IsPrintGoodsOnEEI;
            goodsQualifyForNaftaIfConfig = documents.NAFTA.GoodsQualifyForNAFTAIf;
        }

        internal override void CarrierTransformation(SLInternationalGood internationalGood, OrderDetail orderDetail)
        {
            var documents = Config.Carrier.UPS.InternationalDocuments;
            internationalGood.EEICOGrossWeight = FormulaHelper.GetNullableDoubleResult(grossWeightField, shipRequest);
            internationalGood.EEICOLBSorKgs = grossWeightUOM;
            internationalGood.EEIScheduleBNumber = FormulaHelper.GetStringResult(scheduleBNumberField, shipRequest);
            internationalGood.EEIScheduleBUnits1 = FormulaHelper.GetStringResult(documents.EEIGoods.Units, shipRequest);
            internationalGood.EEIUnitofMeasure1 = FormulaHelper.GetStringResult(documents.EEIGoods.UOM, shipRequest);
            internationalGood.InvoiceEEICN22CurrencyCode = documents.CommercialInvoice.CurrencyCode;
            internationalGood.NAFTAPreferenceCriterion = FormulaHelper.GetStringResult(documents.NAFTA.PreferenceCriterion, shipRequest);
            internationalGood.NAFTAProducer = FormulaHelper.GetStringResult(documents.NAFTA.ProducerCode, shipRequest);
        }
    }
}
