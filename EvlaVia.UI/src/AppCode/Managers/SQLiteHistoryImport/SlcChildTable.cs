using System.Collections.Generic;

namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    /// <summary>
    /// An EvlaViaCentralDB table of an SLC shipment that also keeps the ShipRequest_Id it was written for: reached
    /// from the header either through its own SLCShipmentInformation_Id or through SLCShipmentByOrder.
    /// </summary>
    public class SlcChildTable
    {
        public SlcChildTable(string table, bool viaShipmentByOrder)
        {
            Table = table;
            ViaShipmentByOrder = viaShipmentByOrder;
        }

        public string Table { get; }

        /// <summary>The rows point at an SLCShipmentByOrder row (SLCShipmentByOrder_Id), not at the header.</summary>
        public bool ViaShipmentByOrder { get; }

        /// <summary>The WHERE condition (alias t) for this table's rows of the header whose id is the given parameter.</summary>
        public string JoinCondition(string headerIdParameter)
        {
            return ViaShipmentByOrder
                ? "t.SLCShipmentByOrder_Id IN (SELECT o.Id FROM dbo.SLCShipmentByOrder o WHERE o.SLCShipmentInformation_Id = " + headerIdParameter + ")"
                : Table == "SLCShipmentInformation"
                    ? "t.Id = " + headerIdParameter
                    : "t.SLCShipmentInformation_Id = " + headerIdParameter;
        }

        public static readonly IReadOnlyList<SlcChildTable> All = new List<SlcChildTable>
        {
            new SlcChildTable("SLCShipmentInformation", false),
            new SlcChildTable("SLCShipmentByOrder", false),
            new SlcChildTable("SLCShipmentDetail", true),
            new SlcChildTable("SLCShipmentPackage", false),
            new SlcChildTable("SLCShipmentPackageContent", false),
            new SlcChildTable("SLParcel", false),
            new SlcChildTable("SLShipFrom", false),
            new SlcChildTable("SLShipTo", false),
            new SlcChildTable("SLShipmentLTLDetail", false),
            new SlcChildTable("SLASN", false),
            new SlcChildTable("SLInternationalDocumentation", false),
            new SlcChildTable("SLInternationalGood", false)
        };
    }
}
