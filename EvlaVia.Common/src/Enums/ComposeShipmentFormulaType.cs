/*
 * Seventeen formula hook points valued 0 to 16 in declaration order, each tagged with a
 * System.ComponentModel Description attribute holding its readable label. Because no values are
 * explicit, inserting or reordering a member shifts the number of every member after it, so an
 * integer saved earlier would then map to a different member.
 */
using System.ComponentModel;

namespace EvlaVia.Common.Enums
{
    public enum ComposeShipmentFormulaType
    {
        [Description("Pre Orders Load")]
        PreOrdersLoad,
        [Description("Load Custom Order")]
        LoadCustomOrder,
        [Description("Post Orders Load")]
        PostOrdersLoad,
        /// <summary>
        /// PostMultiOrderValidationPerOrder is 3 and PostMultiOrderValidationCompletion is 6, with
        /// the parcel creation pair between them at 4 and 5.
        /// </summary>
        [Description("Post-MultiOrder Validation (per order)")]
        PostMultiOrderValidationPerOrder,
        [Description("Pre Parcel Creation")]
        PreParcelCreation,
        [Description("Post Parcel Creation")]
        PostParcelCreation,
        [Description("Post-MultiOrder Validation (completion)")]
        PostMultiOrderValidationCompletion,
        [Description("Pre-Inbound Transformation")]
        PreInboundTransformation,
        [Description("Pre-Rate Shopping")]
        PreRateShopping,
        [Description("Post-Rate Shopping")]
        PostRateShopping,
        [Description("Pre Carrier Override Screen")]
        PreCarrierOverrideScreen,
        [Description("Post Carrier Override Screen")]
        PostCarrierOverrideScreen,
        /// <summary>
        /// PostCarrierAssignation is 12, right after the carrier override screen pair at 10 and 11.
        /// </summary>
        [Description("Post-Carrier Assignation")]
        PostCarrierAssignation,
        [Description("Pre-InternationGoods Edit Screen")]
        PreInternationalGoodsEditScreen,
        [Description("Post-InternationGoods Edit Screen")]
        PostInternationalGoodsEditScreen,
        [Description("Post-Inbound Transformation")]
        PostInboundTransformation,
        [Description("Pre Carrier Api Shipment")]
        PreCarrierApiShipment
    }
}
