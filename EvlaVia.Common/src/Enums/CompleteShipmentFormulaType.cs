/*
 * Six formula hook points valued 0 to 5 in declaration order, each carrying a Description
 * attribute whose readable label can be read back through reflection, for example "Pre-Shipment
 * Release" on value 3.
 */
using System.ComponentModel;

namespace EvlaVia.Common.Enums
{
    public enum CompleteShipmentFormulaType
    {
        [Description("Pre-Outbound Transformation")]
        PreOutboundTransformation,
        [Description("Post-Outbound Transformation")]
        PostOutboundTransformation,
        [Description("Pre-SLC Documents Generation")]
        PreSLCDocsGeneration,
        [Description("Pre-Shipment Release")]
        PreShipmentRelease,
        [Description("Post-SLC Documents Generation")]
        PostSLCDocsGeneration,
        [Description("Post-Shipment")]
        PostShipment
    }
}
