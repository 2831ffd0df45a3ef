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
        protected bool isCommercialInvoice;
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
                        PartNumber = AddressTransformer.GetValue(goodsDetail.PartNumber, shipRequest, orderDetail.PartNumber),
                        DescOfGood = AddressTransformer.GetValue(goodsDetail.PartsDescription, shipRequest, orderDetail.PartDesc),
                        InvNAFTACN22TariffCode = AddressTransformer.GetValue(goodsDetail.DefaultTariffCode, shipRequest, orderDetail.TariffCode),
                        InvNAFTACOCN22CountryOrigin = AddressTransformer.GetValue(goodsDetail.COO, shipRequest, orderDetail.EvlaViaInvMaster?.CountryOfOrigin ?? orderDetail.CountryOfOrigin),
                        InvoiceCN22Units = AddressTransformer.GetValue(goodsDetail.Qty, shipRequest, orderDetail.ShipQty),
                        InvoiceCN22UOM = AddressTransformer.GetValue(goodsDetail.PartUOM, shipRequest, orderDetail.ItemUom),
                        InvoiceEEICN22UnitPrice = unitPrice,
                        EEIPrintGoodOnEEI = isPrintGoodsOnEEI ? "Y" : "N",
                        IsNAFTAPrintGoodOnNAFTA = FormulaHelper.GetBooleanResult(goodsQualifyForNaftaIfConfig, shipRequest)
                    };
                    CarrierTransformation(internationalGood, orderDetail);
                    shipRequest.InternationalGoods.Add(internationalGood);
                }
            }
        }

        internal abstract void InitializeConfigurationFields();

        internal abstract void CarrierTransformation(SLInternationalGood internationalGood, OrderDetail orderDetail);
    }
}
