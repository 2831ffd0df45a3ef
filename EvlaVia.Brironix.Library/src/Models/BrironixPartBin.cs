using System;

namespace EvlaVia.Brironix.Library.Models
{
    /// <summary>
    /// Mirrors the model PartBin from BRIRONIX API.
    /// </summary>
    public class BrironixPartBin
    {
        /// <summary>
        /// Company identifier used to pre-filter the rows.
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// The part associated with the warehouse and bin number.
        /// </summary>
        public string PartNum { get; set; }

        /// <summary>
        /// The warehouse identifier.
        /// </summary>
        public string WarehouseCode { get; set; }

        /// <summary>
        /// The bin identification.
        /// </summary>
        public string BinNum { get; set; }

        /// <summary>
        /// The total quantity that represents the on-hand value for the bin.
        /// </summary>
        public decimal OnhandQty { get; set; }

        /// <summary>
        /// The lot identification associated with the part and bin.
        /// </summary>
        public string LotNum { get; set; }

        /// <summary>
        /// Related dimension code.
        /// </summary>
        public string DimCode { get; set; }

        /// <summary>
        /// Allocated quantity.
        /// </summary>
        public decimal AllocatedQty { get; set; }

        /// <summary>
        /// Allocated quantity for Sales Orders.
        /// </summary>
        public decimal SalesAllocatedQty { get; set; }

        /// <summary>
        /// Picking quantity for Sales Orders.
        /// </summary>
        public decimal SalesPickingQty { get; set; }

        /// <summary>
        /// Picked quantity for Sales Orders. Once the picking is confirmed, the picking quantity is returned back to bin.
        /// </summary>
        public decimal SalesPickedQty { get; set; }

        /// <summary>
        /// Allocated quantity for Jobs.
        /// </summary>
        public decimal JobAllocatedQty { get; set; }

        /// <summary>
        /// Picking quantity for Jobs.
        /// </summary>
        public decimal JobPickingQty { get; set; }

        /// <summary>
        /// Picked quantity for Jobs. Once the picking is confirmed, the picking quantity is returned back to bin.
        /// </summary>
        public decimal JobPickedQty { get; set; }

        /// <summary>
        /// Allocated quantity for TF Orders.
        /// </summary>
        public decimal TFOrdAllocatedQty { get; set; }

        /// <summary>
        /// Picking quantity for TF Orders.
        /// </summary>
        public decimal TFOrdPickingQty { get; set; }

        /// <summary>
        /// Picked quantity for TF Orders. Once the picking is confirmed, the picking qty is returned back to bin.
        /// </summary>
        public decimal TFOrdPickedQty { get; set; }

        /// <summary>
        /// The shipped quantity of an order part. Once the qty is shipped, the qty is deducted from the BinOnHandQty field.
        /// </summary>
        public decimal ShippingQty { get; set; }

        /// <summary>
        /// Current number of packed qty.
        /// </summary>
        public decimal PackedQty { get; set; }

        /// <summary>
        /// System RevisionID that indicates at what time the change the record was changed.
        /// </summary>
        public byte[] SysRevID { get; set; }

        /// <summary>
        /// Primary Key for SysRevID.
        /// </summary>
        public Guid SysRowID { get; set; }

        /// <summary>
        /// PC identifier from which the last transaction was committed for PartBin.
        /// </summary>
        public string PCID { get; set; }

        /// <summary>
        /// Legacy consolidates all quantities if the company enabled FSA. Once sent, the flag is switched off.
        /// </summary>
        public bool SendToFSA { get; set; }

        /// <summary>
        /// Indicates which AttributeSetID should be used when creating a new Job Detail.
        /// </summary>
        public int AttributeSetID { get; set; }

        /// <summary>
        /// The date (if entered) of the last physical count.
        /// </summary>
        public DateTime CountedDate { get; set; }

        /// <summary>
        /// Expressed qty per 1 piece.
        /// </summary>
        public decimal QtyPerPiece { get; set; }
    }
}
