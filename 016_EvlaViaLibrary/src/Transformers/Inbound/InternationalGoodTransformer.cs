using System.Collections.Generic;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound
{
    /// <summary>
    /// Builds the international goods of an international ship request, one per commodity line of each
    /// order, from the International page's goods settings, and lets the carrier fill its own goods fields.
    /// </summary>
    public abstract class InternationalGoodTransformer
    {
        protected ShipRequest shipRequest;
        protected string scheduleBNumberField;
        protected string grossWeightField;
        protected string grossWeightUOM;
        protected bool isCommericialInvoice;
        protected bool isPrintGoodsOnEEI;
        protected string goodsQualifyForNaftaIfConfig;
        protected string Units;
        protected string UOM;

        public void Transform(ShipRequest shipRequest)
        {
            this.shipRequest = shipRequest;
            if (!shipRequest.IsInternational)
            {
                return;
            }

            InitializeConfigurationFields();
            shipRequest.InternationalGoods = shipRequest.InternationalGoods ?? new List<SLInternationalGood>();
            shipRequest.InternationalGoods.Clear();
            var goodsDetail = Config.ERP.International.GoodsDetail;
            foreach (Order order in shipRequest.Orders)
            {
                foreach (OrderDetail orderDetail in order.OrderDetails)
                {
                    if (!orderDetail.IsCommodity)
                    {
                        continue;
                    }
                    orderDetail.AddToShipRequest(shipRequest);
                    double? unitPrice = string.IsNullOrWhiteSpace(goodsDetail.PartUnitPrice) ? (double?)orderDetail.ItemPrice : FormulaHelper.GetNullableDoubleResult(goodsDetail.PartUnitPrice, shipRequest);
                    if (unitPrice == 0 && !Config.ERP.International.InternationalSetup.IsIncludeZeroPriceItems)
                    {
                        continue;
                    }
                    var internationalGood = new SLInternationalGood
                    {
                        OrderId = order.OrderId,
                        InitLineNumber = orderDetail.InitLineNumber,
                        PartNumber = GetGoodsValue(goodsDetail.PartNumber, orderDetail.PartNumber),
                        DescOfGood = GetGoodsValue(goodsDetail.PartsDescription, orderDetail.PartDesc),
                        InvNAFTACN22TariffCode = GetGoodsValue(goodsDetail.DefaultTariffCode, orderDetail.TariffCode),
                        InvNAFTACOCN22CountryOrigin = GetGoodsValue(goodsDetail.COO, orderDetail.EvlaViaInvMaster?.CountryOfOrigin ?? orderDetail.CountryOfOrigin),
                        InvoiceCN22Units = GetGoodsValue(goodsDetail.Qty, orderDetail.ShipQty),
                        InvoiceCN22UOM = GetGoodsValue(goodsDetail.PartUOM, orderDetail.ItemUom),
                        InvoiceEEICN22UnitPrice = unitPrice,
                        EEIPrintGoodOnEEI = isPrintGoodsOnEEI ? "Y" : "N",
                        IsNAFTAPrintGoodOnNAFTA = FormulaHelper.GetBooleanResult(goodsQualifyForNaftaIfConfig, shipRequest)
                    };
                    CarrierTransformation(internationalGood, orderDetail);
                    shipRequest.InternationalGoods.Add(internationalGood);
                }
            }
        }

        /// <summary>A goods setting of the International page evaluated for the current line; a blank setting keeps the line's own value.</summary>
        private string GetGoodsValue(string setting, string lineValue)
        {
            return string.IsNullOrWhiteSpace(setting) ? lineValue : FormulaHelper.GetStringResult(setting, shipRequest);
        }

        internal abstract void InitializeConfigurationFields();

        internal abstract void CarrierTransformation(SLInternationalGood internationalGood, OrderDetail orderDetail);
    }
}
