using System.Collections.Generic;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound
{
    /// <summary>
    /// Builds the international goods of an international ship request, one per order line, and lets
    /// the carrier fill its own goods fields.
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
            foreach (OrderDetail orderDetail in shipRequest.ShipmentDetails)
            {
                var internationalGood = new SLInternationalGood
                {
                    OrderId = shipRequest.ParentOrder?.OrderId,
                    InitLineNumber = orderDetail.InitLineNumber,
                    PartNumber = orderDetail.PartNumber,
                    DescOfGood = orderDetail.PartDesc,
                    InvNAFTACOCN22CountryOrigin = orderDetail.ManuCountryCode,
                    InvoiceCN22Units = orderDetail.ShipQty,
                    InvoiceCN22UOM = orderDetail.ItemUom,
                    InvoiceEEICN22UnitPrice = (double?)orderDetail.ItemPrice,
                    EEIPrintGoodOnEEI = isPrintGoodsOnEEI ? "Y" : "N",
                    IsNAFTAPrintGoodOnNAFTA = FormulaHelper.GetBooleanResult(goodsQualifyForNaftaIfConfig, shipRequest)
                };
                CarrierTransformation(internationalGood, orderDetail);
                shipRequest.InternationalGoods.Add(internationalGood);
            }
        }

        internal abstract void InitializeConfigurationFields();

        internal abstract void CarrierTransformation(SLInternationalGood internationalGood, OrderDetail orderDetail);
    }
}
