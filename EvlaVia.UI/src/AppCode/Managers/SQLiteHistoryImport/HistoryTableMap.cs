using System.Collections.Generic;

namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    /// <summary>What a copied history row hangs on: the shipment (ShipRequest_Id) or one of its orders (Order_Id).</summary>
    public enum SlcDependence
    {
        Shipment,
        Order
    }

    /// <summary>
    /// One SQLite table of the old history and the EvlaViaCentralDB table its rows are copied into. Tables whose
    /// central copy belongs to an SLC header (they carry SLCShipmentInformation_Id) are copied only when no header
    /// was relinked, since a relinked header brings its own rows.
    /// </summary>
    public class HistoryTableMap
    {
        public HistoryTableMap(string source, string target, SlcDependence parent, bool onlyWhenNoSLCHeader)
        {
            Source = source;
            Target = target;
            Parent = parent;
            OnlyWhenNoSLCHeader = onlyWhenNoSLCHeader;
        }

        public string Source { get; }

        public string Target { get; }

        public SlcDependence Parent { get; }

        public bool OnlyWhenNoSLCHeader { get; }

        /// <summary>The column of Source that points at its parent row.</summary>
        public string ParentColumn => Parent == SlcDependence.Order ? "Order_Id" : "ShipRequest_Id";

        public string TargetDescription => OnlyWhenNoSLCHeader ? Target + " (only without an SLC header)" : Target;

        /// <summary>The tables below ShipRequest, parents before children.</summary>
        public static readonly IReadOnlyList<HistoryTableMap> ChildTables = new List<HistoryTableMap>
        {
            new HistoryTableMap("Order", "Order", SlcDependence.Shipment, false),
            new HistoryTableMap("OrderDetail", "OrderDetail", SlcDependence.Order, false),
            new HistoryTableMap("Customer", "Customer", SlcDependence.Order, false),
            new HistoryTableMap("InternationalCompliance", "InternationalCompliance", SlcDependence.Shipment, false),
            new HistoryTableMap("LTLDetail", "LTLDetail", SlcDependence.Shipment, false),
            new HistoryTableMap("ASN", "SLASN", SlcDependence.Shipment, true),
            new HistoryTableMap("InternationalDocumentation", "SLInternationalDocumentation", SlcDependence.Shipment, true),
            new HistoryTableMap("InternationalGood", "SLInternationalGood", SlcDependence.Shipment, true),
            new HistoryTableMap("Parcel", "SLParcel", SlcDependence.Shipment, true),
            new HistoryTableMap("ShipFrom", "SLShipFrom", SlcDependence.Shipment, true),
            new HistoryTableMap("ShipTo", "SLShipTo", SlcDependence.Shipment, true)
        };
    }
}
