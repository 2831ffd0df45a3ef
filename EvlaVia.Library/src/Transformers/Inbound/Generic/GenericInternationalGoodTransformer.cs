using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.Generic
{
    public class GenericInternationalGoodTransformer : InternationalGoodTransformer
    {
        internal override void InitializeConfigurationFields()
        {
            var documents = Config.Carrier.Generic.International;
            scheduleBNumberField = documents.ScheduleBGoods.ScheduleBNumber;
            grossWeightField = documents.ScheduleBGoods.GrossWeight;
            grossWeightUOM = documents.ScheduleBGoods.GrossWeightUOM;
            isCommercialInvoice = documents.CommercialInvoice.IsCreateCommercialInvoice;
            goodsQualifyForNaftaIfConfig = documents.NAFTA.GoodsQualifyForNAFTAIf;
        }

        internal override void CarrierTransformation(SLInternationalGood internationalGood, OrderDetail orderDetail)
        {
            var documents = Config.Carrier.Generic.International;
            internationalGood.EEICOGrossWeight = FormulaHelper.GetNullableDoubleResult(grossWeightField, shipRequest);
            internationalGood.EEICOLBSorKgs = grossWeightUOM;
            internationalGood.EEIScheduleBNumber = FormulaHelper.GetStringResult(scheduleBNumberField, shipRequest);
            internationalGood.EEIScheduleBUnits1 = FormulaHelper.GetStringResult(documents.ScheduleBGoods.Units, shipRequest);
            internationalGood.EEIUnitofMeasure1 = FormulaHelper.GetStringResult(documents.ScheduleBGoods.UOM, shipRequest);
            internationalGood.InvoiceEEICN22CurrencyCode = documents.CommercialInvoice.CurrencyCode;
            internationalGood.NAFTAPreferenceCriterion = FormulaHelper.GetStringResult(documents.NAFTA.PreferenceCriterion, shipRequest);
            internationalGood.NAFTAProducer = FormulaHelper.GetStringResult(documents.NAFTA.ProducerCode, shipRequest);
        }
    }
}
