/*
 * The LTL carrier's version of the international-good transformer reads its formula and option
 * settings from the LTL international configuration, then fills each international good's EEI,
 * NAFTA and invoice fields. InitializeConfigurationFields stores those settings in inherited
 * fields. CarrierTransformation then evaluates them against the inherited shipRequest, so it
 * depends on that earlier call. Other values, such as isPrintGoodsOnEEI, come from the base class
 * and are only turned into "Y"/"N" flags here.
 */
using HH = EvlaVia.Helpers;
using BE = EvlaVia.Configuration.Entities;
using EvlaVia.Library.Transformers;
using EvlaVia.Expressions;
using EvlaVia.Configuration;
using EvlaVia.Library.Transformers.Inbound;
using CommonEnums = EvlaVia.Common.Enums;
using EvlaVia.Configuration.Repository;

namespace EvlaVia.Library.Shippers.LTL
{
    public class LTLInternationalGoodTransformer : InternationalGoodTransformer
    {
        internal override void InitializeConfigurationFields()
        {
            scheduleBNumberField = Config.Carrier.LTL.International.ScheduleBGoods.ScheduleBNumber;
            grossWeightField = Config.Carrier.LTL.International.ScheduleBGoods.GrossWeight;
            grossWeightUOM= Config.Carrier.LTL.International.ScheduleBGoods.GrossWeightUOM;

            Units = Config.Carrier.LTL.International.ScheduleBGoods.Units;
            UOM = Config.Carrier.LTL.International.ScheduleBGoods.UOM;

            isCommercialInvoice = Config.Carrier.LTL.International.CommercialInvoice.IsCreateCommercialInvoice;

            goodsQualifyForNaftaIfConfig = Config.Carrier.LTL.International.NAFTA.GoodsQualifyForNAFTAIf;
        }

        internal override void CarrierTransformation(BE.SLInternationalGood internationalGood, BE.OrderDetail orderDetail)
        {
            internationalGood.EEICOGrossWeight = FormulaHelper.GetNullableDoubleResult(grossWeightField, shipRequest);
            internationalGood.EEIScheduleBNumber = FormulaHelper.GetStringResult(scheduleBNumberField, shipRequest);
            internationalGood.EEIScheduleBUnits1 = FormulaHelper.GetStringResult(Units, shipRequest);
            internationalGood.EEIUnitofMeasure1 = FormulaHelper.GetStringResult(UOM, shipRequest);            
            decimal d;

            // When the evaluated Units text parses as a decimal, it is rewritten with three
            // decimals, so "12" becomes "12.000". Text that does not parse is kept exactly as the
            // formula returned it.
            if (!string.IsNullOrWhiteSpace(internationalGood.EEIScheduleBUnits1) && decimal.TryParse(internationalGood.EEIScheduleBUnits1, out d))
            {
                internationalGood.EEIScheduleBUnits1 = d.ToString("F3");
            }

            internationalGood.IsNAFTAPrintGoodOnNAFTAStr = internationalGood.IsNAFTAPrintGoodOnNAFTA ? "Y" : "N";

            if (isPrintGoodsOnEEI)
            {
                internationalGood.EEIPrintGoodOnEEI = "Y";
            }
            else
            {
                internationalGood.EEIPrintGoodOnEEI = "N";
            }

            // The match is case-sensitive. "Lbs" gives "Y" and "Kgs" gives "N"; any other unit
            // leaves EEICOLBSorKgs unchanged.
            if (grossWeightUOM == "Lbs")
            {
                internationalGood.EEICOLBSorKgs = "Y";
            }
            else if (grossWeightUOM == "Kgs")
            {
                internationalGood.EEICOLBSorKgs = "N";
            }

            // The currency code and both NAFTA values are formulas evaluated against the ship
            // request, not fixed text.
            internationalGood.InvoiceEEICN22CurrencyCode = FormulaHelper.GetStringResult(Config.Carrier.LTL.International.CommercialInvoice.CurrencyCode, shipRequest);

            internationalGood.NAFTAPreferenceCriterion = FormulaHelper.GetStringResult(Config.Carrier.LTL.International.NAFTA.PreferenceCriterion, shipRequest);
            internationalGood.NAFTAProducer = FormulaHelper.GetStringResult(Config.Carrier.LTL.International.NAFTA.ProducerCode, shipRequest);
        }
    }
}
