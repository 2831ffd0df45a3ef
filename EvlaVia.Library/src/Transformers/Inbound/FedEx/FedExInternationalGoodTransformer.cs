/*
 * Supplies FedEx settings to the international-good transformer and fills the FedEx fields of one
 * SLInternationalGood. InitializeConfigurationFields copies raw configuration values into
 * inherited fields. CarrierTransformation later evaluates some of them, plus other configured
 * expressions, against shipRequest and writes the results onto the good passed in. The
 * initialization step must therefore run first for the weight and Schedule B fields to be set.
 */
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.FedEx
{
    using Common.Enums;
    using Configuration.Entities;

    public class FedExInternationalGoodTransformer : InternationalGoodTransformer
    {
        #region [Overridden Methods]

        internal override void InitializeConfigurationFields()
        {
            // Gross weight and Schedule B are kept here as unevaluated expressions, while the unit
            // of measure is used as-is with no evaluation.
            scheduleBNumberField = Configuration.Config.Carrier.FedEx.InternationalDocuments.EEIGoods.ScheduleBNumber;
            grossWeightField = Configuration.Config.Carrier.FedEx.InternationalDocuments.EEIGoods.GrossWeight;
            isPrintGoodsOnEEI = Configuration.Config.Carrier.FedEx.InternationalDocuments.EEIHeader1.IsPrintGoodsOnEEI;
            grossWeightUOM = Configuration.Config.Carrier.FedEx.InternationalDocuments.EEIGoods.GrossWeightUOM;
            isCommercialInvoice = Configuration.Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.IsCreateCommercialInvoice;
            goodsQualifyForNaftaIfConfig = Configuration.Config.Carrier.FedEx.InternationalDocuments.NAFTA.GoodsQualifyForNAFTAIf;
        }

        internal override void CarrierTransformation(SLInternationalGood internationalGood, OrderDetail orderDetail)
        {
            internationalGood.EEICOGrossWeight = FormulaHelper.GetNullableDoubleResult(grossWeightField, shipRequest);
            internationalGood.EEICOLBSorKgs = grossWeightUOM;
            internationalGood.EEIScheduleBNumber = FormulaHelper.GetStringResult(scheduleBNumberField, shipRequest);
            // Maps the boolean to the text "True" or "No", not "False".
            internationalGood.IsNAFTAPrintGoodOnNAFTAStr = internationalGood.IsNAFTAPrintGoodOnNAFTA ? "True" : "No";
            internationalGood.InvoiceEEICN22CurrencyCode = FormulaHelper.GetStringResult(Configuration.Config.Carrier.FedEx.InternationalDocuments.CommercialInvoice.CurrencyCode, shipRequest);
            internationalGood.NAFTAPreferenceCriterion = FormulaHelper.GetStringResult(Configuration.Config.Carrier.FedEx.InternationalDocuments.NAFTA.PreferenceCriterion, shipRequest);
            string producerDocument = FormulaHelper.GetStringResult(Configuration.Config.Carrier.FedEx.InternationalDocuments.NAFTA.ProducerDocument, shipRequest);

            // The match is case-sensitive: "Exporter" gives code "2", "Producer" gives "4", and
            // any other result leaves NAFTAProducer as it was.
            if (producerDocument == "Exporter")
            {
                internationalGood.NAFTAProducer = "2";
            }
            else if (producerDocument == "Producer")
            {
                internationalGood.NAFTAProducer = "4";
            }

            internationalGood.NAFTANetCostMethod = FormulaHelper.GetStringResult(Configuration.Config.Carrier.FedEx.InternationalDocuments.NAFTA.NetCost, shipRequest);
        }

        #endregion
    }
}
