/*
 * Builds order line details for one order release from database tables read with Dapper.
 * LoadOrderDetailsBySalesOrder splits an "order-release" id and calls LoadOrderLines, which fills
 * three instance lists: release lines, order detail rows and parts. It then joins those lists in
 * memory by line number and part number, and turns each open, non-void release line into an
 * OrderDetail. For each detail, the private LoadERPEntities attaches the raw rows, plus the
 * matching rows from the _UD tables where those tables exist. Every query opens its own connection
 * and puts dbOwner in front of each table name; the other methods return bin rows for parts and
 * warehouses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Dapper;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Brironix.Library.Models;
using EvlaVia.Common.Enums;

namespace EvlaVia.Brironix.Library.Repository.Release
{
    public class ReleaseDetailRepository : DetailRepository
    {
        #region Class Variables
        /// <summary>
        /// Used only to check whether the optional _UD tables exist in tableSchema before querying
        /// them.
        /// </summary>
        private SqlClientHelper sqlClientHelper = new SqlClientHelper(Config.ERP.Brironix.GetADONetConnectionString());
        /// <summary>
        /// Company and plant start from configuration. The public constructor replaces company, but
        /// plant always comes from configuration.
        /// </summary>
        private string company = Config.ERP.Brironix.Company;
        private string plant = Config.ERP.Brironix.Plant;
        /// <summary>
        /// These three lists hold only the rows from the most recent LoadOrderLines call. Both
        /// LoadERPEntities overloads read them, so they must be loaded before any lookup.
        /// </summary>
        private List<dynamic> lstOrdRelLine = new List<dynamic>();
        private List<dynamic> lstOrdRelLineDetail = new List<dynamic>();
        private List<dynamic> lstPart = new List<dynamic>();
        /// <summary>
        /// dbOwner is pasted into SQL text as a bracketed prefix with a trailing dot, so "Part"
        /// becomes "[ERP].Part". tableSchema is the bare schema name that IsTableExists expects.
        /// </summary>
        private readonly string dbOwner;
        private readonly string tableSchema;
        #endregion


        #region Constructor
        internal ReleaseDetailRepository()
        {
            // Uses the ERP schema with the company from configuration.
            this.dbOwner = "[ERP].";
            this.tableSchema = "ERP";
        }

        public ReleaseDetailRepository(string company, string dbOwner, string tableSchema)
        {
            this.company = company;
            // Wraps the given owner in brackets and adds a dot, so "dbo" becomes "[dbo].";
            // tableSchema is kept exactly as passed.
            this.dbOwner = "[" + dbOwner + "].";
            this.tableSchema = tableSchema;
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Each call runs three separate queries for the same order and release, and replaces all
        /// three lists.
        /// </summary>
        internal void LoadOrderLines(string ordNum, string ordRelNum)
        {
            lstOrdRelLine = GetOrdRelLines(ordNum, ordRelNum);
            lstOrdRelLineDetail = LoadOrdRelLineDetails(ordNum, ordRelNum);
            lstPart = LoadParts(ordNum, ordRelNum);
        }

        internal override HashSet<OrderDetail> LoadOrderDetailsBySalesOrder(string orderId, Order order)
        {
            // orderId must have the form "ordNum-ordRelNum": "1234-2" gives ordNum "1234" and
            // ordRelNum "2". An id with no hyphen makes index 1 throw IndexOutOfRangeException,
            // and any text after a second hyphen is ignored.
            var ordNum = orderId.Split('-')[0].ToString();
            var ordRelNum = orderId.Split('-')[1].ToString();
            LoadOrderLines(ordNum, ordRelNum);
            HashSet<OrderDetail> orderDetailCollection = new HashSet<OrderDetail>();
            foreach (dynamic ordRelLine in lstOrdRelLine)
            {
                // Release lines that are closed or voided are skipped and produce no OrderDetail.
                if (Convert.ToBoolean(ordRelLine.OpenRelease) && !Convert.ToBoolean(ordRelLine.VoidRelease))
                {
                    // The detail row is matched by OrderLine alone and the part by PartNum alone.
                    // If several rows match, the first is taken; part may be null, and the fields
                    // that read it then fall back to empty strings.
                    dynamic ordDetail = lstOrdRelLineDetail.FirstOrDefault(p => p.OrderLine == ordRelLine.OrderLine);
                    dynamic part = lstPart.FirstOrDefault(p => p.PartNum == ordRelLine.PartNum);

                    OrderDetail orderDetail = new OrderDetail()
                    {
                        ERPEntities = new List<EvlaViaEntity>(),
                        LineNumber = Convert.ToString(ordRelLine.OrderLine),
                        PartNumber = ordRelLine.PartNum,
                        PartDesc = (part == null ? string.Empty : Utils.Left(part.PartDescription, 50)),
                        LineType = (string.IsNullOrWhiteSpace(ordRelLine.LineType) ? string.Empty : ordRelLine.LineType),
                        Warehouse = (string.IsNullOrWhiteSpace(ordRelLine.WarehouseCode) ? string.Empty : ordRelLine.WarehouseCode),
                        TariffCode = (part == null || string.IsNullOrWhiteSpace(part.SchedBCode) ? string.Empty : part.SchedBCode),
                        ItemPrice = (decimal?)ordDetail.UnitPrice,
                        OrderQty = Convert.ToString(ordDetail.OrderQty),
                        ItemUom = (string.IsNullOrWhiteSpace(ordDetail.IUM) ? string.Empty : ordDetail.IUM),
                        ProductClass = (part == null || string.IsNullOrWhiteSpace(part.ClassID) ? string.Empty : part.ClassID),
                        ShipQty = Convert.ToString(ordRelLine.OurReqQty),
                        ItemWeight = (part == null ? string.Empty : Convert.ToString(part.NetWeight)),
                        ItemVolume = (part == null ? string.Empty : Convert.ToString(part.NetVolume))
                    };

                    decimal quantity, shipQty;
                    // BackOrderQty is set only when both quantities parse. For example, OrderQty
                    // "10" and ShipQty "4" give "6"; otherwise it keeps its default.
                    if (decimal.TryParse(orderDetail.OrderQty, out quantity) && decimal.TryParse(orderDetail.ShipQty, out shipQty))
                        orderDetail.BackOrderQty = Convert.ToString(quantity - shipQty);

                    decimal cost;
                    // TotalLineCost is cost times ShipQty, with an empty ShipQty counted as 0. For
                    // example, cost 2.5 and ShipQty "4" give 10.
                    if (!string.IsNullOrWhiteSpace(orderDetail.ItemCost) && decimal.TryParse(orderDetail.ItemCost, out cost))
                        orderDetail.TotalLineCost = cost * (!string.IsNullOrWhiteSpace(orderDetail.ShipQty) ? decimal.Parse(orderDetail.ShipQty) : 0);

                    orderDetail.IsCommodity = true; 
                    // Attaches the raw part, release and detail rows and their _UD rows to this
                    // detail before it joins the result set.
                    LoadERPEntities(orderDetail, ordDetail, ordRelLine, part);
                    orderDetailCollection.Add(orderDetail);
                }
            }
            return orderDetailCollection;
        }

        /// <summary>
        /// Reloads the whole release for a single OrderDetail, then finds its rows by LineNumber
        /// converted to int and by PartNumber. Any exception is logged and swallowed, so the detail
        /// keeps whatever entities were added before the failure.
        /// </summary>
        public void LoadERPEntities(OrderDetail orderDetail, string ordNum, string ordRelNum)
        {
            try
            {
                LoadOrderLines(ordNum, ordRelNum);
                dynamic ordRelLine = lstOrdRelLine.FirstOrDefault(p => p.OrderLine == Convert.ToInt32(orderDetail.LineNumber));
                dynamic ordDetail = lstOrdRelLineDetail.FirstOrDefault(p => p.OrderLine == Convert.ToInt32(orderDetail.LineNumber));
                dynamic part = lstPart.FirstOrDefault(p => p.PartNum == orderDetail.PartNumber);
                LoadERPEntities(orderDetail, ordDetail, ordRelLine, part);
            }
            catch (Exception exception)
            {
                LogHelper.LogMessage(exception.ToString(), "", "LoadERPEntities");
            }
        }

        /// <summary>
        /// Entities are added in a fixed order: Part (if found), OrderRel, OrderDtl (if found),
        /// then whichever of OrderRel_UD, Part_UD and OrderDtl_UD have a row. A found part also
        /// fills EvlaViaInvMaster with stock code, description and origin country.
        /// </summary>
        private void LoadERPEntities(OrderDetail orderDetail, dynamic ordDetail, dynamic ordRelLine, dynamic part)
        {
            dynamic orderRel_UD = null;
            dynamic part_UD = null;
            dynamic orderDtl_UD = null;
            EvlaViaEntity evlaViaEntity;

            if (part != null)
            {
                evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "Part",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(part)
                };
                orderDetail.ERPEntities.Add(evlaViaEntity);

                EvlaViaInvMaster EvlaViaInvMaster = new EvlaViaInvMaster()
                {
                    StockCode = part.PartNum,
                    Description = part.PartDescription,
                    CountryOfOrigin = part.NAFTAOrigCountry
                };
                orderDetail.EvlaViaInvMaster = EvlaViaInvMaster;
            }

            // The release row is wrapped without a null check, unlike part and ordDetail.
            evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
            {
                EntityName = "OrderRel",
                EntityObject = DynamicEntityHelper.CreateEntityDapper(ordRelLine)
            };
            orderDetail.ERPEntities.Add(evlaViaEntity);

            if (ordDetail != null)
            {
                evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "OrderDtl",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(ordDetail)
                };
                orderDetail.ERPEntities.Add(evlaViaEntity);
            }

            // One connection serves up to three lookups. Each _UD row is found by ForeignSysRowID
            // equal to the parent row's SysRowID, and only the first match is kept.
            using (IDbConnection cn = new SqlConnection(Config.ERP.Brironix.GetADONetConnectionString()))
            {
                // The existence check lets installations without this extension table skip the
                // query instead of failing on a missing table.
                if (sqlClientHelper.IsTableExists("OrderRel_UD", tableSchema))
                {
                    string orderRelUDSQL = "Select * From " + dbOwner + "OrderRel_UD where ForeignSysRowID = @foreignSysRowID";
                    var parameters = new { foreignSysRowID = ordRelLine.SysRowID };
                    orderRel_UD = cn.Query(orderRelUDSQL, parameters).FirstOrDefault();
                }

                if (part != null && sqlClientHelper.IsTableExists("Part_UD", tableSchema))
                {
                    string partUDSQL = "Select * From " + dbOwner + "Part_UD where ForeignSysRowID = @foreignSysRowID";
                    var parameters = new { foreignSysRowID = part.SysRowID };
                    part_UD = cn.Query(partUDSQL, parameters).FirstOrDefault();
                }

                if (ordDetail != null && sqlClientHelper.IsTableExists("OrderDtl_UD", tableSchema))
                {
                    string orderDtlUDSQL = "Select * From " + dbOwner + "OrderDtl_UD where ForeignSysRowID = @foreignSysRowID";
                    var parameters = new { foreignSysRowID = ordDetail.SysRowID };
                    orderDtl_UD = cn.Query(orderDtlUDSQL, parameters).FirstOrDefault();
                }
            }

            // The _UD entities are appended after the connection is disposed, so they always
            // follow the base rows in ERPEntities.
            if (orderRel_UD != null)
            {
                evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "OrderRel_UD",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(orderRel_UD)
                };
                orderDetail.ERPEntities.Add(evlaViaEntity);
            }
            if (part_UD != null)
            {
                evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "Part_UD",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(part_UD)
                };
                orderDetail.ERPEntities.Add(evlaViaEntity);
            }
            if (orderDtl_UD != null)
            {
                evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "OrderDtl_UD",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(orderDtl_UD)
                };
                orderDetail.ERPEntities.Add(evlaViaEntity);
            }
        }

        /// <summary>
        /// Returns every PART line of the release for the configured company and plant. The rows
        /// are Dapper dynamic rows, even though the list is typed as object.
        /// </summary>
        internal List<object> GetOrdRelLines(string ordNum, string ordRelNum)
        {
            var ordRelLines = new List<object>();

            using (IDbConnection cn = new SqlConnection(Config.ERP.Brironix.GetADONetConnectionString()))
            {
                string ordRelLineSQL = "Select * From " + dbOwner + "OrderRel where Company = @company and Plant = @plant and LineType = 'PART' and OrderNum = @orderNum and OrderRelNum = @orderRelNum";
                var parameters = new { company = company, plant = plant, orderNum = ordNum, orderRelNum = ordRelNum };
                ordRelLines = cn.Query<dynamic>(ordRelLineSQL, parameters).ToList();
            }

            return ordRelLines;
        }


        /// <summary>
        /// Loads the parts used by the release's PART lines. Unlike GetOrdRelLines, the subquery
        /// does not filter by plant.
        /// </summary>
        private List<dynamic> LoadParts(string ordNum, string ordRelNum)
        {
            List<dynamic> parts = new List<dynamic>();

            using (IDbConnection cn = new SqlConnection(Config.ERP.Brironix.GetADONetConnectionString()))
            {
                string partSQL = "Select * From " + dbOwner + "Part where Company = @company and PartNum in (Select PartNum from " + dbOwner + "OrderRel where Company = @company and LineType = 'PART' and OrderNum = @orderNum and OrderRelNum = @orderRelNum)";
                var parameters = new { company = company, orderNum = ordNum, orderRelNum = ordRelNum };
                parts = cn.Query<dynamic>(partSQL, parameters).ToList();
            }

            return parts;
        }

        /// <summary>
        /// Returns the first PlantWhse row for the part whose PrimBin is neither null nor empty, or
        /// null if none exists. The warehouse filter is added only for a non-empty warehouseCode;
        /// the parameter is always supplied, and is simply unused when the filter is absent.
        /// </summary>
        internal dynamic LoadPrimaryBin(string partNumber, string warehouseCode)
        {
            dynamic primBins = null;

            using (IDbConnection cn = new SqlConnection(Config.ERP.Brironix.GetADONetConnectionString()))
            {
                string primBinSQL = "Select top 1 * From " + dbOwner + "PlantWhse where Company = @company and Plant = @plant and PartNum = @partNum";
                primBinSQL += " and PrimBin is not null and PrimBin <> ''";
                if (!string.IsNullOrEmpty(warehouseCode))
                {
                    primBinSQL = primBinSQL + " and WarehouseCode = @warehouseCode";
                }
                var parameters = new { company = company, plant = plant, partNum = partNumber, warehouseCode = warehouseCode };
                primBins = cn.QuerySingleOrDefault<dynamic>(primBinSQL, parameters);
            }

            return primBins;
        }

        /// <summary>
        /// Returns the bin rows for each part and warehouse pair on the release's PART lines.
        /// Because this is an inner join, a part that appears on two lines in the same warehouse
        /// returns its bins twice.
        /// </summary>
        internal List<object> LoadPartsBin(string ordNum, string ordRelNum)
        {
            List<dynamic> partBins = new List<dynamic>();

            using (IDbConnection cn = new SqlConnection(Config.ERP.Brironix.GetADONetConnectionString()))
            {
                #region Query
                StringBuilder sbQuery = new StringBuilder();

                sbQuery.Append($"Select bin.* From {dbOwner}PartBin bin ");
                sbQuery.Append($"inner join {dbOwner}OrderRel rel on bin.Company = rel.Company and bin.PartNum = rel.PartNum and bin.WarehouseCode = rel.WarehouseCode ");
                sbQuery.Append("where bin.Company = @company and rel.LineType = 'PART' and rel.OrderNum = @orderNum and rel.OrderRelNum = @orderRelNum");
                #endregion Query
                partBins = cn.Query<dynamic>(sbQuery.ToString(), new { company = company, orderNum = ordNum, orderRelNum = ordRelNum }).ToList();
            }

            return partBins;
        }

        /// <summary>
        /// Maps the rows directly onto BrironixPartBin by column name. With an empty warehouseCode,
        /// bins from every warehouse are returned.
        /// </summary>
        internal List<BrironixPartBin> LoadPartBins(string partNumber, string warehouseCode)
        {
            List<BrironixPartBin> partBins = new List<BrironixPartBin>();

            using (IDbConnection cn = new SqlConnection(Config.ERP.Brironix.GetADONetConnectionString()))
            {
                #region Query
                StringBuilder sbQuery = new StringBuilder();

                sbQuery.Append($"Select * From {dbOwner}PartBin bin where bin.Company = @company and bin.PartNum = @partNum");
                if (!string.IsNullOrEmpty(warehouseCode))
                    sbQuery.Append(" and bin.WarehouseCode = @warehouseCode");
                #endregion Query
                partBins = cn.Query<BrironixPartBin>(sbQuery.ToString(), new { company = company, partNum = partNumber, warehouseCode = warehouseCode }).ToList();
            }
            return partBins;
        }

        /// <summary>
        /// Joins OrderDtl to OrderRel on OrderNum and OrderLine, so a detail row comes back once
        /// for each matching PART release with that release number. There is no plant filter here.
        /// </summary>
        private List<dynamic> LoadOrdRelLineDetails(string ordNum, string ordRelNum)
        {
            List<dynamic> ordRelLineDetails = new List<dynamic>();

            using (IDbConnection cn = new SqlConnection(Config.ERP.Brironix.GetADONetConnectionString()))
            {
                string ordRelLineDetailsSQL = "Select dtl.* From " + dbOwner + "OrderDtl dtl Inner Join " + dbOwner + "OrderRel rel on dtl.OrderNum = rel.OrderNum and dtl.OrderLine = rel.OrderLine";
                ordRelLineDetailsSQL = ordRelLineDetailsSQL + " Where rel.Company = @company and rel.LineType = 'PART' and dtl.Company = @company and dtl.OrderNum = @orderNum and rel.OrderRelNum = @orderRelNum";
                var parameters = new { company = company, orderNum = ordNum, orderRelNum = ordRelNum };
                ordRelLineDetails = cn.Query<dynamic>(ordRelLineDetailsSQL, parameters).ToList();
            }

            return ordRelLineDetails;
        }
        #endregion
    }
}
