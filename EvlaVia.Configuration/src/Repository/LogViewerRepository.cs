/*
 * Reads one ship request's stored data and shapes it into grids and field-by-field lists for a log
 * viewer, and writes a few edited fields back. Most public methods open an EvlaViaDBContext for
 * that single call. Several take isImportTransaction, which reads collections already attached to
 * the passed ShipRequest instead of querying by its Id. Parcel, ShipmentInformation and ShipTo
 * records go into ToCarrier and their SL-prefixed counterparts into FromCarrier, as DataTables for
 * parcels or as LogViewerModel rows named after reflected properties. Every reflected value passes
 * through GetPropertyValue, which yields trimmed text, and the Update methods change tracked
 * entities and commit with one SaveChanges.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Partial;
using EvlaVia.Configuration.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    /// <summary>
    /// Holds no fields; all state is the per-call EvlaViaDBContext and the arguments, and every
    /// query in the class is materialized with ToList or FirstOrDefault before that context is
    /// disposed.
    /// </summary>
    public class LogViewerRepository
    {
        /// <summary>
        /// Builds a transposed parcel grid in which each row is one field from the chosen field
        /// list and each column is one parcel, so parcels sit side by side. With 3 ERP parcels and
        /// the 12 default fields, the ERP table gets columns "0", "1" and "2" and 12 rows. With no
        /// SL parcels the SL table gets no columns and no rows.
        /// </summary>
        public ParcelsLogViewer LoadParcels(ShipRequest shipRequest,bool isDefaultView, bool isImportTransaction = false)
        {
            // The context lives only for this call; the returned tables hold strings copied out of
            // the entities, not the entities themselves.
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var erpParcels = new List<Parcel>();
                var evlaViaParcels = new List<SLParcel>();

                // Import mode takes the parcels attached to shipRequest and never queries
                // SLParcels, so evlaViaParcels stays empty and FromCarrier comes back with no
                // columns or rows.
                if (isImportTransaction)
                {
                    erpParcels = shipRequest.Parcels;
                }
                else
                {
                    // Both lists are filtered by ShipRequest_Id and materialized here, while the
                    // context is still open.
                    erpParcels = dbContext.Parcels.Where(p => p.ShipRequest_Id == shipRequest.Id).ToList();
                    evlaViaParcels = dbContext.SLParcels.Where(p => p.ShipRequest_Id == shipRequest.Id).ToList();
                }
                
                var parcelsLogViewer = new ParcelsLogViewer();
                var dtableERPParcels = new DataTable();
                var dtableSLParcels = new DataTable();

                // The default view uses the 12 fields in their listed order, and the full view
                // uses all fields sorted by caption. ListFieldNames is also returned to the
                // caller, and its order is the row order of both tables.
                if (isDefaultView)
                {
                    parcelsLogViewer.ListFieldNames = GetDefaultParcelFields();
                }
                else
                {
                    parcelsLogViewer.ListFieldNames = GetParcelFields();
                }
               
                // This copy fixes the parcel order used both for numbering the columns and for
                // filling the rows, which keeps column n paired with the n-th parcel.
                var packages = erpParcels.ToList();

                for (int index = 0; index < packages.Count(); index++)
                {
                    // Columns are named by their zero-based position. Because they are added
                    // without a type they hold strings, which matches what GetPropertyValue
                    // returns.
                    dtableERPParcels.Columns.Add(index.ToString());
                }

                var packagesSL = evlaViaParcels.ToList();

                // The SL table gets one column per SL parcel in the same way; in import mode it
                // gets none.
                for (int index = 0; index < packagesSL.Count(); index++)
                {
                    dtableSLParcels.Columns.Add(index.ToString());
                }

                // Each field adds at most one row to each table, so row k of either table refers
                // to the k-th field whenever that table has any columns.
                foreach (var fieldDetails in parcelsLogViewer.ListFieldNames) 
                {
                    var row = dtableERPParcels.NewRow();
                    int i = 0;
                    foreach (var package in packages)
                    {
                        // i advances with the parcel loop, so the value from parcel n lands in
                        // column n. This relies on packages being the same list that created the
                        // columns.
                        row[i++] = GetPropertyValue(package,fieldDetails.ActualFieldName);
                    }

                    // i is still 0 when there are no parcels. Skipping Add keeps a table with no
                    // columns from collecting one empty row per field.
                    if (i > 0)
                    {
                        dtableERPParcels.Rows.Add(row);
                    }

                    row = dtableSLParcels.NewRow();
                    i = 0;
                    foreach (var package in packagesSL)
                    {
                        row[i++] = GetPropertyValue(package, fieldDetails.ActualFieldName);
                    }

                    if (i > 0)
                    {
                        dtableSLParcels.Rows.Add(row);
                    }
                }


                // ERP parcels are returned as ToCarrier and SL parcels as FromCarrier, both using
                // the field-per-row layout built above.
                parcelsLogViewer.ToCarrier = dtableERPParcels;
                parcelsLogViewer.FromCarrier = dtableSLParcels;
                return parcelsLogViewer;
            }
        }

        /// <summary>
        /// Builds a conventional parcel grid with one row per parcel and one column per field, each
        /// column named by ActualFieldName. The default view puts an int Id column first that holds
        /// a 1-based sequence number, so 2 ERP parcels get Id 1 and 2. ERP rows go to ToCarrier and
        /// SL rows to FromCarrier. Import mode leaves the SL table with its columns but no rows.
        /// </summary>
        public ParcelsLogViewer LoadParcelsForAlternativeView(ShipRequest shipRequest, bool isDefaultView, bool isImportTransaction = false)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var erpParcels = new List<Parcel>();
                var evlaViaParcels = new List<SLParcel>();

                if (isImportTransaction)
                {
                    erpParcels = shipRequest.Parcels;
                }
                else
                {
                    erpParcels = dbContext.Parcels.Where(p => p.ShipRequest_Id == shipRequest.Id).ToList();
                    evlaViaParcels = dbContext.SLParcels.Where(p => p.ShipRequest_Id == shipRequest.Id).ToList();
                }
                var parcelsLogViewer = new ParcelsLogViewer();
                var dtableERPParcels = new DataTable();
                var dtableSLParcels = new DataTable();

                if (isDefaultView)
                {
                    parcelsLogViewer.ListFieldNames = GetDefaultParcelFields();
                }
                else
                {
                    parcelsLogViewer.ListFieldNames = GetParcelFields();
                }

                // The Id column is added only in the default view, whose field list has no Id
                // entry. The full list does map PackageId to Id, so adding both would create two
                // columns with the same name, which DataTable rejects.
                if (isDefaultView)
                {
                    // Type.GetType("System.Int32") resolves to int, so this column holds numbers
                    // rather than the default string type.
                    dtableERPParcels.Columns.Add("Id", Type.GetType("System.Int32"));
                    dtableSLParcels.Columns.Add("Id", Type.GetType("System.Int32"));
                }

                foreach (var fieldDetails in parcelsLogViewer.ListFieldNames)
                {
                    // Column names come straight from ActualFieldName, which is what lets the row
                    // loops below address each cell by field name.
                    dtableERPParcels.Columns.Add(fieldDetails.ActualFieldName);
                    dtableSLParcels.Columns.Add(fieldDetails.ActualFieldName);
                }

                // Numbering starts at 1 and is reset before the SL table is filled, so each table
                // numbers its own rows from 1.
                int index = 1;
                var packages = erpParcels.ToList();

                foreach (var package in packages)
                {
                    var row = dtableERPParcels.NewRow();
                    // In the default view column 0 is the Id column. In the full view column 0 is
                    // the first field column, so this number is replaced when the field loop
                    // writes that column.
                    row[0] = index;
                    index++;
                    foreach (var fieldDetails in parcelsLogViewer.ListFieldNames)
                    {
                        // Every field column of the row is set; a missing or null property becomes
                        // empty text via GetPropertyValue.
                        row[fieldDetails.ActualFieldName] = GetPropertyValue(package, fieldDetails.ActualFieldName);
                    }

                    dtableERPParcels.Rows.Add(row);
                }

                index = 1;
                var packagesSL = evlaViaParcels.ToList();

                foreach (var package in packagesSL)
                {
                    var row = dtableSLParcels.NewRow();
                    row[0] = index;
                    index++;
                    foreach (var fieldDetails in parcelsLogViewer.ListFieldNames)
                    {
                        row[fieldDetails.ActualFieldName] = GetPropertyValue(package, fieldDetails.ActualFieldName);
                    }

                    dtableSLParcels.Rows.Add(row);
                }
                parcelsLogViewer.ToCarrier = dtableERPParcels;
                parcelsLogViewer.FromCarrier = dtableSLParcels;
                return parcelsLogViewer;
            }
        }

        /// <summary>
        /// Lists all 42 parcel fields shown in the full view. Caption is the display label and
        /// ActualFieldName is the property read by reflection. The result is sorted by Caption, so
        /// the order written here does not matter. A name that matches no property on Parcel or
        /// SLParcel shows as empty rather than failing.
        /// </summary>
        private List<FieldDetails> GetParcelFields()
        {
            return (new List<FieldDetails>
            {
                new FieldDetails { Caption = "Tracking #", ActualFieldName = "TrackingNumber" },
                new FieldDetails { Caption = "Par Act Weight", ActualFieldName = "ParActualWeight" },
                new FieldDetails { Caption = "Is Decl Value", ActualFieldName = "IsCarrierDV" },
                new FieldDetails { Caption = "Decl Value Amt", ActualFieldName = "DvAmount" },
                new FieldDetails { Caption = "Is COD", ActualFieldName = "IsCod" },
                new FieldDetails { Caption = "COD Amount", ActualFieldName = "CodAmount" },
                new FieldDetails { Caption = "COD Type", ActualFieldName = "CodCurrencyCode" },
                new FieldDetails { Caption = "COD Currency Code", ActualFieldName = "CodType" },
                new FieldDetails { Caption = "Is Chk Mny Ord", ActualFieldName = "IsCheckMoneyOrder" },
                new FieldDetails { Caption = "Is Void", ActualFieldName = "IsVoid" },
                new FieldDetails { Caption = "Is Add Shipping Chrgd", ActualFieldName = "IsAddShippingCharges" },
                new FieldDetails { Caption = "Is Add Handling Chrgd", ActualFieldName = "IsAddHandlingCharges" },
                new FieldDetails { Caption = "Par Type", ActualFieldName = "ParType" },
                new FieldDetails { Caption = "Par Freight Class", ActualFieldName = "GroundFreightClass" },
                new FieldDetails { Caption = "Par Ttl Gds Chrgd", ActualFieldName = "ParTotalGoodsCharge" },
                new FieldDetails { Caption = "Par Ttl Gds Cost", ActualFieldName = "ParTotalGoodsCost" },
                new FieldDetails { Caption = "Par Ttl Inv Chrgd", ActualFieldName = "ParTotalInvoiceCharge" },
                new FieldDetails { Caption = "Par Adj Ttl Gds Chrgd", ActualFieldName = "ParAdjTotalGoodsChrage" },
                new FieldDetails { Caption = "Par Adj Ttl Inv Charge", ActualFieldName = "ParRefCharge" },
                new FieldDetails { Caption = "Par Published Chrgd", ActualFieldName = "ParPublishedCharge" },
                new FieldDetails { Caption = "Par Neg Rate Chrgd", ActualFieldName = "ParNegRatesCharge" },
                new FieldDetails { Caption = "Reference 1", ActualFieldName = "Reference1" },
                new FieldDetails { Caption = "Reference 2", ActualFieldName = "Reference2" },
                new FieldDetails { Caption = "Reference 3", ActualFieldName = "Reference3" },
                new FieldDetails { Caption = "Reference 4", ActualFieldName = "Reference4" },
                new FieldDetails { Caption = "Reference 5", ActualFieldName = "Reference5" },
                new FieldDetails { Caption = "Is Alt Dv", ActualFieldName = "IsAltDV" },
                new FieldDetails { Caption = "Is Shipper Pay Dv", ActualFieldName = "IsShipperPayDv" },
                new FieldDetails { Caption = "Alt Dv Amount", ActualFieldName = "AltDvAmount" },
                new FieldDetails { Caption = "Height", ActualFieldName = "Height" },
                new FieldDetails { Caption = "Width", ActualFieldName = "Width" },
                new FieldDetails { Caption = "Length", ActualFieldName = "Length" },
                new FieldDetails { Caption = "Pieces on Pallet", ActualFieldName = "PiecesOnPallet" },
                new FieldDetails { Caption = "Usps Weight", ActualFieldName = "UspsWeight" },
                new FieldDetails { Caption = "Postal Srv Tracking Id", ActualFieldName = "PostalServiceTrackingID" },
                new FieldDetails { Caption = "Ground NMFC", ActualFieldName = "GroundNMFC" },
                new FieldDetails { Caption = "Ground Sub", ActualFieldName = "GroundSub" },
                new FieldDetails { Caption = "BOL", ActualFieldName = "BOL" },
                new FieldDetails { Caption = "Is AutoPickAndShip", ActualFieldName = "IsAutoPickAndShip" },
                new FieldDetails { Caption = "PackageId", ActualFieldName = "Id" },
                new FieldDetails { Caption = "ERP PackageId", ActualFieldName = "ERPPackageId" },
                new FieldDetails { Caption = "ERP ShipmentId", ActualFieldName = "ERPShipmentId" }
            }).OrderBy(p => p.Caption).ToList();
        }

        /// <summary>
        /// Lists the 12 fields of the default view. Unlike the full list it is not sorted, so the
        /// order written here is the display order of the rows or columns.
        /// </summary>
        private List<FieldDetails> GetDefaultParcelFields()
        {
            return (new List<FieldDetails>
            {
                new FieldDetails { Caption = "Tracking #", ActualFieldName = "TrackingNumber" },
                new FieldDetails { Caption = "Par Act Weight", ActualFieldName = "ParActualWeight" },
                new FieldDetails { Caption = "Length", ActualFieldName = "Length" },
                new FieldDetails { Caption = "Width", ActualFieldName = "Width" },
                new FieldDetails { Caption = "Height", ActualFieldName = "Height" },
                new FieldDetails { Caption = "Reference 1", ActualFieldName = "Reference1" },
                new FieldDetails { Caption = "Reference 2", ActualFieldName = "Reference2" },
                new FieldDetails { Caption = "Reference 3", ActualFieldName = "Reference3" },
                new FieldDetails { Caption = "Reference 4", ActualFieldName = "Reference4" },
                new FieldDetails { Caption = "Decl Value Amt", ActualFieldName = "DvAmount" },
                new FieldDetails { Caption = "COD Amount", ActualFieldName = "CodAmount" },
                new FieldDetails { Caption = "Par Type", ActualFieldName = "ParType" }
            });
        }

        /// <summary>
        /// Produces a field-by-field comparison of the request's shipment information. Each
        /// property of a template type becomes one LogViewerModel, with the first ERP
        /// ShipmentInformation value in ToCarrier and the SLCShipmentInformation value in
        /// FromCarrier. When a side has no record, that side is not assigned on any row.
        /// </summary>
        public List<LogViewerModel> LoadShipmentInformations(ShipRequest shipRequest,bool isDefaultView = true, bool isImportTransaction = false)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var erpShippingInformations = new List<ShipmentInformation>();
                SLCShipmentInformation slshippingInformation = new SLCShipmentInformation();

                // Import mode reads both sides from objects attached to shipRequest. Otherwise ERP
                // rows are filtered by ShipRequest_Id and only the first SL row is taken, which is
                // null when none exists.
                if (isImportTransaction)
                {
                    erpShippingInformations = shipRequest.ShipmentInformations;
                    slshippingInformation = shipRequest.SLCShipmentInformation;
                }
                else
                {
                    erpShippingInformations = dbContext.ShipmentInformations.Where(p => p.ShipRequest_Id == shipRequest.Id).ToList();
                    slshippingInformation = dbContext.SLCShipmentInformations.Where(p => p.ShipRequest_Id == shipRequest.Id).FirstOrDefault();
                }
                

                var logViewerModels = new List<LogViewerModel>();
                // The template object is used only for its type's property list: the default view
                // uses Entities.Models.ShipmentInformation and the full view uses
                // Entities.ShipmentInformation. The values themselves are read from the loaded
                // entities by property name.
                object shippingInformation = new object();

                if (isDefaultView)
                {
                    shippingInformation = new Entities.Models.ShipmentInformation();
                }
                else
                {
                    shippingInformation = new Entities.ShipmentInformation();
                }

                // The property set comes from GetFilteredProperties on the template type. A listed
                // property that the loaded entity lacks yields empty text on that side.
                var properties = shippingInformation.GetType().GetFilteredProperties();
                foreach (var property in properties.ToList())
                {
                    var newLogViewerModel = new LogViewerModel
                    {
                        FieldName = property.Name,
                    };


                    // Only the first ERP record is displayed, even if several exist for the
                    // request.
                    var erpProperty = erpShippingInformations.FirstOrDefault();
                    if (erpProperty != null)
                    {
                        newLogViewerModel.ToCarrier = GetPropertyValue(erpProperty, property.Name);
                    }

                    if (slshippingInformation != null)
                    {
                        string propertyName = property.Name;
                        // On the SL side the Carrier row reads CarrierName and the ServiceName row
                        // reads CarrierServiceName. Every other row, and the whole ERP side, uses
                        // the template's property name unchanged.
                        if (propertyName == "Carrier")
                            propertyName = "CarrierName";
                        else if (propertyName == "ServiceName")
                            propertyName = "CarrierServiceName";

                        newLogViewerModel.FromCarrier = GetPropertyValue(slshippingInformation, propertyName);
                    }
                    logViewerModels.Add(newLogViewerModel);
                }

                // The default view keeps the order that GetFilteredProperties returned, and the
                // full view is sorted alphabetically by FieldName. LoadShipTo, LoadShipFrom and
                // LoadASN end the same way.
                return isDefaultView == true ? logViewerModels : logViewerModels.OrderBy(p => p.FieldName).ToList();
            }
        }

        /// <summary>
        /// Applies a chosen carrier and service. It sets Carrier on the ShipRequest and Carrier and
        /// ServiceName on its first ShipmentInformation, then copies ServiceCode from the
        /// CarrierServices entry that matches both carrier and service. Without a matching entry
        /// ServiceCode keeps its previous value. Without a ShipmentInformation only the ShipRequest
        /// changes.
        /// </summary>
        public void UpdateShipmentInformation(long shipRequestId, string carrier, string service)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var shipRequest = dbContext.ShipRequests.FirstOrDefault(p => p.Id == shipRequestId);
                shipRequest.Carrier = carrier;

                var shipmentInformation = dbContext.ShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);
                if (shipmentInformation != null)
                {
                    shipmentInformation.Carrier = carrier;
                    shipmentInformation.ServiceName = service;
                    // The lookup needs an exact match on both Carrier and ServiceName, and the
                    // first match supplies the code.
                    var erpService = dbContext.CarrierServices.FirstOrDefault(p => p.Carrier == carrier && p.ServiceName == service);

                    if (erpService != null)
                        shipmentInformation.ServiceCode = erpService.ServiceCode;
                }

                // A single SaveChanges commits the ShipRequest and ShipmentInformation changes
                // together.
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Reads a public property by exact, case-sensitive name via reflection and returns it as
        /// display text. A missing property, a null value or a whitespace-only value gives
        /// String.Empty. Anything else is trimmed and has its double quotes turned into single
        /// quotes.
        /// </summary>
        private string GetPropertyValue(object objectProperty,string propertyName)
        {
            var property = objectProperty.GetType().GetProperties().FirstOrDefault(p => p.Name == propertyName);

            if (property == null)
                return String.Empty;

            // Value-type properties are boxed and never null here, so a default 0 or False is
            // shown as text rather than as empty.
            object oValue = property.GetValue(objectProperty);
            if (oValue == null)
                return String.Empty;

            string value = oValue.ToString();
            // Trimming happens only for values with visible characters. A whitespace-only value
            // skips this step, fails the next check too, and ends as String.Empty.
            if (!string.IsNullOrWhiteSpace(value))
            {
                value = value.Trim();
            }

            if (!string.IsNullOrWhiteSpace(value))
            {
                // Any double quote inside the value becomes a single quote, so a value 12"x4 with
                // surrounding spaces is returned as 12'x4.
                return value.Replace("\"", "'");
            }

            return String.Empty;
        }

        /// <summary>
        /// Returns the request's orders with ErpFreightChargeStr and ErpFreightCostStr filled as
        /// two-decimal text, so 12.5 becomes 12.50 with the current culture's decimal separator.
        /// Import mode returns and changes the Order objects already in shipRequest.Orders.
        /// Otherwise orders are queried with OrderDetails included, so the details are loaded
        /// before the context closes.
        /// </summary>
        public List<Entities.Order> LoadOrders(ShipRequest shipRequest, bool isImportTransaction = false)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var erpOrder = new List<Entities.Order>();

                if (isImportTransaction)
                {
                    erpOrder = shipRequest.Orders.ToList();
                }
                else
                {
                    erpOrder = dbContext.Orders.Include("OrderDetails").Where(p => p.ShipRequest_Id == shipRequest.Id).ToList();
                }

                foreach(var item in erpOrder)
                {
                    item.ErpFreightChargeStr = item.ErpFreightCharge.ToString("F2");
                    item.ErpFreightCostStr = item.ErpFreightCost.ToString("F2");
                }

                return erpOrder;

            }
        }

        /// <summary>
        /// Returns every ERPEntity row for the request id, materialized before the context closes.
        /// </summary>
        public List<ERPEntity> LoadERPEntities(long shipRequestId)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return dbContext.ERPEntities.Where(p => p.ShipRequest_Id == shipRequestId).ToList();              
            }
        }

        /// <summary>
        /// Returns every SLInternationalGood row for the request id, or an empty list when none
        /// exist.
        /// </summary>
        public List<SLInternationalGood> LoadInternationalGoods(long shipRequestId)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return dbContext.SLInternationalGoods.Where(p => p.ShipRequest_Id == shipRequestId).ToList();
            }
        }

        /// <summary>
        /// Import mode returns the very list held by shipRequest.InternationalGoods, so changes to
        /// the result show on the request. Otherwise the rows are queried by the request's Id.
        /// </summary>
        public List<SLInternationalGood> LoadInternationalGoods(ShipRequest shipRequest, bool isImportTransaction = false)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var lInternationalGoods = new List<SLInternationalGood>();
                if (isImportTransaction)
                {
                    lInternationalGoods = shipRequest.InternationalGoods;
                }
                else
                {
                    lInternationalGoods = dbContext.SLInternationalGoods.Where(p => p.ShipRequest_Id == shipRequest.Id).ToList();
                }
                return lInternationalGoods;
            }
        }

        /// <summary>
        /// Returns the international good with this primary key, or null when no row has it.
        /// </summary>
        public SLInternationalGood LoadInternationalGoodsByPK(long Id)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return dbContext.SLInternationalGoods.FirstOrDefault(p => p.Id == Id);
            }
        }

        /// <summary>
        /// Lists every filtered SLInternationalGood property, sorted by name, with the stored
        /// good's value in ToCarrier; FromCarrier is never set. An unknown Id still yields the full
        /// list of field names, only without values.
        /// </summary>
        public List<LogViewerModel> LoadInternationalGoodsVerticalView(long Id)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var slinternationalGood = dbContext.SLInternationalGoods.FirstOrDefault(p => p.Id == Id);
                var logViewerModels = new List<LogViewerModel>();
                // A blank instance serves only to supply the type whose properties become the
                // rows.
                var slinternationalGoodObj = new SLInternationalGood();

                foreach (var property in slinternationalGoodObj.GetType().GetFilteredProperties().OrderBy(p => p.Name).ToList())
                {
                    var newLogViewerModel = new LogViewerModel
                    {
                        FieldName = property.Name,
                    };

                    if (slinternationalGood != null)
                    {
                        newLogViewerModel.ToCarrier = GetPropertyValue(slinternationalGood, property.Name);
                    }
                    
                    logViewerModels.Add(newLogViewerModel);
                }


                return logViewerModels;
            }
        }


        /// <summary>
        /// Looks up the order by id and formats it with the overload below while the context is
        /// still open.
        /// </summary>
        public List<LogViewerModel> LoadOrdersVerticalView(long orderId)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var order = dbContext.Orders.FirstOrDefault(p => p.Id == orderId);
                return  LoadOrdersVerticalView(order);
            }
        }

        /// <summary>
        /// Builds a fixed 15-row summary of an order in display order, putting the label in
        /// FieldName and the text in FieldValue, not in ToCarrier. Nullable amounts and the ship
        /// date become empty text when null, and freight figures use two decimals. The ship date
        /// uses month/day/year with a 24-hour time, and the E Upt row is always empty. order must
        /// not be null, since every row reads it.
        /// </summary>
        public List<LogViewerModel> LoadOrdersVerticalView(Entities.Order order)
        {

            var logViewerModels = new List<LogViewerModel> {
                                new LogViewerModel
                                {
                                    FieldName = "Customer #",
                                    FieldValue = order.CustomerNumber
                                },
                                new LogViewerModel
                                {
                                    FieldName = "PO#1",
                                    FieldValue = order.PoNumber1
                                },
                                new LogViewerModel
                                {
                                    FieldName = "Ship Via Code",
                                    FieldValue = order.ShipViaCode
                                },
                                new LogViewerModel
                                {
                                    FieldName = "Ship Via Desc",
                                    FieldValue = order.ShipViaDesc
                                },
                                new LogViewerModel
                                {
                                    FieldName = "Ordered Value",
                                    FieldValue = order.OrderedValue == null ? "" : order.OrderedValue.ToString()
                                },
                                new LogViewerModel
                                {
                                    FieldName = "Ship Gds Chrgd",
                                    FieldValue = order.OrdTotalGoodsCharge == null ? "" : order.OrdTotalGoodsCharge.ToString()
                                },
                                new LogViewerModel
                                {
                                    FieldName = "ERP Frt Chrg",
                                    FieldValue = order.ErpFreightCharge.ToString("F2")
                                },
                                new LogViewerModel
                                {
                                    FieldName = "ERP Frt Cost",
                                    FieldValue = order.ErpFreightCost.ToString("F2")
                                },
                                new LogViewerModel
                                {
                                    FieldName = "E Upt",
                                    FieldValue = ""
                                },
                                new LogViewerModel
                                {
                                    FieldName = "Ship Date",
                                    FieldValue = order.ReqShipDate == null ? "" : string.Format("{0:MM/dd/yyyy HH:mm}", order.ReqShipDate)
                                },
                                new LogViewerModel
                                {
                                    FieldName = "Customer Name",
                                    FieldValue = order.ShipCustomerName
                                },
                                new LogViewerModel
                                {
                                    FieldName = "Postal Code",
                                    FieldValue = order.ShipPostalCode
                                },
                                new LogViewerModel
                                {
                                    FieldName = "Operator",
                                    FieldValue = order.Operator
                                },
                                new LogViewerModel
                                {
                                    FieldName = "Special Ins.",
                                    FieldValue = order.SpecialInstructions
                                },
                                new LogViewerModel
                                {
                                    FieldName = "Currency Code",
                                    FieldValue = order.CurrencyCode
                                },
                            };
            return logViewerModels;
        }

        /// <summary>
        /// Returns the order row by id, or null when there is none; unlike LoadOrders, OrderDetails
        /// are not included.
        /// </summary>
        public Entities.Order LoadOrder(long orderId)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return dbContext.Orders.FirstOrDefault(p => p.Id == orderId);
            }
        }

        /// <summary>
        /// Queries the order's detail lines and passes them to the overload below for formatting
        /// and filtering.
        /// </summary>
        public List<OrderDetail> LoadOrderDetails(long orderId)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var lstOrderDetails = dbContext.OrderDetails.Where(p => p.Order_Id == orderId).ToList();
                return LoadOrderDetails(lstOrderDetails);
            }
        }

        /// <summary>
        /// Rewrites each detail's quantity, cost and weight strings in place as two-decimal text
        /// and returns only the lines whose OrderQty is not "0.00". For example, OrderQty "3"
        /// becomes "3.00" and is kept, while "0" becomes "0.00" and is dropped. ShipQty,
        /// BackOrderQty, ItemCost and ItemWeight must each be null or text that Convert.ToDecimal
        /// can parse in the current culture. Null converts to 0, while text such as abc throws
        /// FormatException.
        /// </summary>
        public List<OrderDetail> LoadOrderDetails(List<OrderDetail> lstOrderDetails)
        {

            foreach (var item in lstOrderDetails)
            {
                // A blank OrderQty is left untouched, so it never equals "0.00" and the line
                // survives the filter. The other four fields are converted unconditionally, with
                // null becoming "0.00".
                if (!string.IsNullOrWhiteSpace(item.OrderQty))
                {
                    item.OrderQty = Convert.ToDecimal(item.OrderQty).ToString("F2");
                }
                item.ShipQty = Convert.ToDecimal(item.ShipQty).ToString("F2");
                item.BackOrderQty = Convert.ToDecimal(item.BackOrderQty).ToString("F2");
                item.ItemCost = Convert.ToDecimal(item.ItemCost).ToString("F2");
                item.ItemWeight = Convert.ToDecimal(item.ItemWeight).ToString("F2");
            }
            // The filter compares formatted text, so any zero form such as "0", "0.0" or "0.000"
            // has already become "0.00" and is removed.
            return lstOrderDetails.Where(p => p.OrderQty != "0.00").ToList();
        }

        /// <summary>
        /// Lists every filtered SLInternationalDocumentation property, sorted by name, with the
        /// first documentation record's value in ToCarrier. Import mode wraps
        /// shipRequest.InternationalDocumentation in a one-item list. If that documentation is
        /// null, the list holds null, FirstOrDefault returns it, and every row is left without a
        /// value.
        /// </summary>
        public List<LogViewerModel> LoadInternationalDocumentations(ShipRequest shipRequest, bool isImportTransaction = false)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var lInternationalDocs = new List<SLInternationalDocumentation>();

                if (isImportTransaction)
                {
                    lInternationalDocs.Add(shipRequest.InternationalDocumentation);
                }
                else
                {
                    lInternationalDocs = dbContext.SLInternationalDocumentations.Where(p => p.ShipRequest_Id == shipRequest.Id).ToList();
                }

               

                var logViewerModels = new List<LogViewerModel>();
                var shippingInformation = new SLInternationalDocumentation();
                

                foreach (var property in shippingInformation.GetType().GetFilteredProperties().OrderBy(p => p.Name).ToList())
                {
                    var newLogViewerModel = new LogViewerModel
                    {
                        FieldName = property.Name,
                    };


                    var slInternationalDoc = lInternationalDocs.FirstOrDefault();
                    if (slInternationalDoc != null)
                    {
                        newLogViewerModel.ToCarrier = GetPropertyValue(slInternationalDoc, property.Name);
                    }

                    logViewerModels.Add(newLogViewerModel);
                }

                return logViewerModels;
            }
        }

        /// <summary>
        /// Produces the same listing as the overload above but reads the documentation directly by
        /// request id. With no stored record, every row has a name but no value.
        /// </summary>
        public List<LogViewerModel> LoadInternationalDocumentations(long shipRequestId)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var lInternationalDocs = dbContext.SLInternationalDocumentations.Where(p => p.ShipRequest_Id == shipRequestId).ToList();
                var logViewerModels = new List<LogViewerModel>();
                var shippingInformation = new SLInternationalDocumentation();

                foreach (var property in shippingInformation.GetType().GetFilteredProperties().OrderBy(p => p.Name).ToList())
                {
                    var newLogViewerModel = new LogViewerModel
                    {
                        FieldName = property.Name,
                    };


                    var slInternationalDoc = lInternationalDocs.FirstOrDefault();
                    if (slInternationalDoc != null)
                    {
                        newLogViewerModel.ToCarrier = GetPropertyValue(slInternationalDoc, property.Name);
                    }

                    logViewerModels.Add(newLogViewerModel);
                }

                return logViewerModels;
            }
        }

        /// <summary>
        /// Compares ship-to addresses row by row: each public property of the template type becomes
        /// a row, with the first ERP ShipTo in ToCarrier and the SLShipTo in FromCarrier.
        /// GetProperties is used rather than GetFilteredProperties, so every public property of the
        /// template appears. In import mode slShipTo stays the freshly constructed SLShipTo, so
        /// FromCarrier shows its default values, with empty text for null properties.
        /// </summary>
        public List<LogViewerModel> LoadShipTo(ShipRequest shipRequest, bool isDefaultView = true, bool isImportTransaction=false)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                
                    var erpShipTos = new List<ShipTo>();
                    SLShipTo slShipTo = new SLShipTo();

                    if (isImportTransaction)
                    {
                        erpShipTos = shipRequest.ShipTos;
                    }
                    else
                    {
                        erpShipTos = dbContext.ShipToes.Where(p => p.ShipRequest_Id == shipRequest.Id).ToList();
                        // Only the first SL ship-to is read. It is null when none exists, which
                        // leaves FromCarrier unassigned on every row.
                        slShipTo = dbContext.SLShipToes.Where(p => p.ShipRequest_Id == shipRequest.Id).FirstOrDefault();
                    }
               
                var logViewerModels = new List<LogViewerModel>();
                object shipTo = new object();
                if (isDefaultView)
                {
                    shipTo = new EvlaVia.Configuration.Entities.Models.ShipTo();
                }
                else
                {
                    shipTo = new EvlaVia.Configuration.Entities.ShipTo();
                }

                foreach (var property in shipTo.GetType().GetProperties())
                {
                    var newLogViewerModel = new LogViewerModel
                    {
                        FieldName = property.Name,
                    };


                    var erpShipTo = erpShipTos.FirstOrDefault();
                    if (erpShipTo != null)
                    {
                        newLogViewerModel.ToCarrier = GetPropertyValue(erpShipTo, property.Name);
                    }

                    if (slShipTo != null)
                    {
                        newLogViewerModel.FromCarrier = GetPropertyValue(slShipTo, property.Name);
                    }
                    logViewerModels.Add(newLogViewerModel);
                }

                return isDefaultView == true ? logViewerModels : logViewerModels.OrderBy(p => p.FieldName).ToList();
            }
        }

        /// <summary>
        /// Copies edited ToCarrier values into the request's ShipTo row from ShipToes, matching
        /// list rows by FieldName. Twelve fields, Company through TaxIdNumber, are read without a
        /// presence check, so the list must contain a row with each of those names. The remaining
        /// seven fields are written only when their row is present. If the request has no ShipTo,
        /// nothing is changed or saved.
        /// </summary>
        public void UpdateShipTo(long shipRequestId, List<LogViewerModel> logViewerModels)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var slShipTo = dbContext.ShipToes.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);
                if (slShipTo != null)
                {
                    // FirstOrDefault finds the first row with this name and writes its ToCarrier
                    // text, so edited values must be placed in ToCarrier, not FromCarrier.
                    slShipTo.Company = logViewerModels.FirstOrDefault(p => p.FieldName == "Company").ToCarrier;
                    slShipTo.Attention = logViewerModels.FirstOrDefault(p => p.FieldName == "Attention").ToCarrier;
                    slShipTo.Address1 = logViewerModels.FirstOrDefault(p => p.FieldName == "Address1").ToCarrier;
                    slShipTo.Address2 = logViewerModels.FirstOrDefault(p => p.FieldName == "Address2").ToCarrier;
                    slShipTo.Address3 = logViewerModels.FirstOrDefault(p => p.FieldName == "Address3").ToCarrier;
                    slShipTo.Address4 = logViewerModels.FirstOrDefault(p => p.FieldName == "Address4").ToCarrier;
                    slShipTo.City = logViewerModels.FirstOrDefault(p => p.FieldName == "City").ToCarrier;
                    slShipTo.StateProvinceCounty = logViewerModels.FirstOrDefault(p => p.FieldName == "StateProvinceCounty").ToCarrier;
                    slShipTo.PostalCode = logViewerModels.FirstOrDefault(p => p.FieldName == "PostalCode").ToCarrier;
                    slShipTo.CountryName = logViewerModels.FirstOrDefault(p => p.FieldName == "CountryName").ToCarrier;
                    slShipTo.Telephone= logViewerModels.FirstOrDefault(p => p.FieldName == "Telephone").ToCarrier;
                    slShipTo.TaxIdNumber = logViewerModels.FirstOrDefault(p => p.FieldName == "TaxIdNumber").ToCarrier;
                    // From here on each field is optional, and a missing row leaves the stored
                    // value unchanged. FieldName must match the property name exactly as written
                    // in each check.
                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "TrackingNumber") != null)
                    {
                        slShipTo.TrackingNumber = logViewerModels.FirstOrDefault(p => p.FieldName == "TrackingNumber").ToCarrier;
                    }
                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "CustomerNumber") != null)
                    {
                        slShipTo.CustomerNumber = logViewerModels.FirstOrDefault(p => p.FieldName == "CustomerNumber").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "CountryCodeIso") != null)
                    {
                        slShipTo.CountryCodeIso = logViewerModels.FirstOrDefault(p => p.FieldName == "CountryCodeIso").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "CarrierCountryCode") != null)
                    {
                        slShipTo.CarrierCountryCode = logViewerModels.FirstOrDefault(p => p.FieldName == "CarrierCountryCode").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "CountryCalllingCode") != null)
                    {
                        slShipTo.CountryCalllingCode = logViewerModels.FirstOrDefault(p => p.FieldName == "CountryCalllingCode").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "AirportCode") != null)
                    {
                        slShipTo.AirportCode = logViewerModels.FirstOrDefault(p => p.FieldName == "AirportCode").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "AddressType") != null)
                    {
                        slShipTo.AddressType = logViewerModels.FirstOrDefault(p => p.FieldName == "AddressType").ToCarrier;
                    }

                    // All changed fields are committed in one SaveChanges, and only when a ShipTo
                    // was found.
                    dbContext.SaveChanges();
                }
            }
}

        /// <summary>
        /// Lists the SL ship-from fields for the request with values in ToCarrier only; FromCarrier
        /// is never set. Import mode wraps shipRequest.ShipFrom in a one-item list. With no record,
        /// every row has a name but no value.
        /// </summary>
        public List<LogViewerModel> LoadShipFrom(ShipRequest shipRequest, bool isDefaultView = true, bool isImportTransaction = false)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                
                    var erpShipFroms = new List<SLShipFrom>();
                    if (isImportTransaction)
                    {
                        erpShipFroms.Add(shipRequest.ShipFrom);
                    }
                    else
                    {
                        erpShipFroms = dbContext.SLShipFroms.Where(p => p.ShipRequest_Id == shipRequest.Id).ToList();
                    }
                
                var logViewerModels = new List<LogViewerModel>();

                object shipFrom = new object();

                if (isDefaultView)
                {
                    shipFrom = new EvlaVia.Configuration.Entities.Models.ShipFrom();
                }
                else
                {
                    shipFrom = new EvlaVia.Configuration.Entities.SLShipFrom();
                }

                // All public properties of the template are used, unfiltered:
                // Entities.Models.ShipFrom in the default view or SLShipFrom in the full view. The
                // default view keeps the order in which reflection returns them.
                var shipFromProperties = shipFrom.GetType().GetProperties();

                foreach (var property in shipFromProperties)
                {
                    var newLogViewerModel = new LogViewerModel
                    {
                        FieldName = property.Name,
                    };

                    var slshipFrom = erpShipFroms.FirstOrDefault();

                    if (slshipFrom != null)
                    {
                        newLogViewerModel.ToCarrier = GetPropertyValue(slshipFrom, property.Name);
                    }
                    logViewerModels.Add(newLogViewerModel);
                }

                return isDefaultView == true ? logViewerModels : logViewerModels.OrderBy(p => p.FieldName).ToList();
            }
        }

        /// <summary>
        /// Copies edited ToCarrier values into the request's first SLShipFrom row, matching list
        /// rows by FieldName. Every field here is optional, so a list that names only some fields
        /// updates only those and leaves the rest as stored. Nothing is saved when the request has
        /// no SLShipFrom.
        /// </summary>
        public void UpdateShipFrom(long shipRequestId, List<LogViewerModel> logViewerModels)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var slShipFrom = dbContext.SLShipFroms.FirstOrDefault(p => p.ShipRequest_Id == shipRequestId);
                if (slShipFrom != null)
                {
                    // The lookup runs twice per field, once to test presence and once to read the
                    // value. When names are duplicated, the first row wins.
                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "Address1") != null)
                    {
                        slShipFrom.Address1 = logViewerModels.FirstOrDefault(p => p.FieldName == "Address1").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "Address2") != null)
                    {
                        slShipFrom.Address2 = logViewerModels.FirstOrDefault(p => p.FieldName == "Address2").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "Address3") != null)
                    {
                        slShipFrom.Address3 = logViewerModels.FirstOrDefault(p => p.FieldName == "Address3").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "Address4") != null)
                    {
                        slShipFrom.Address4 = logViewerModels.FirstOrDefault(p => p.FieldName == "Address4").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "AirportCode") != null)
                    {
                        slShipFrom.AirportCode = logViewerModels.FirstOrDefault(p => p.FieldName == "AirportCode").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "Attention") != null)
                    {
                        slShipFrom.Attention = logViewerModels.FirstOrDefault(p => p.FieldName == "Attention").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "City") != null)
                    {
                        slShipFrom.City = logViewerModels.FirstOrDefault(p => p.FieldName == "City").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "Company") != null)
                    {
                        slShipFrom.Company = logViewerModels.FirstOrDefault(p => p.FieldName == "Company").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "CountryCallingCode") != null)
                    {
                        slShipFrom.CountryCallingCode = logViewerModels.FirstOrDefault(p => p.FieldName == "CountryCallingCode").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "CountryCodeIso") != null)
                    {
                        slShipFrom.CountryCodeIso = logViewerModels.FirstOrDefault(p => p.FieldName == "CountryCodeIso").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "CountryName") != null)
                    {
                        slShipFrom.CountryName = logViewerModels.FirstOrDefault(p => p.FieldName == "CountryName").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "CustomerNumber") != null)
                    {
                        slShipFrom.CustomerNumber = logViewerModels.FirstOrDefault(p => p.FieldName == "CustomerNumber").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "Email") != null)
                    {
                        slShipFrom.Email = logViewerModels.FirstOrDefault(p => p.FieldName == "Email").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "Ext") != null)
                    {
                        slShipFrom.Ext = logViewerModels.FirstOrDefault(p => p.FieldName == "Ext").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "PostalCode") != null)
                    {
                        slShipFrom.PostalCode = logViewerModels.FirstOrDefault(p => p.FieldName == "PostalCode").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "StateProvinceCounty") != null)
                    {
                        slShipFrom.StateProvinceCounty = logViewerModels.FirstOrDefault(p => p.FieldName == "StateProvinceCounty").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "TaxIdNumber") != null)
                    {
                        slShipFrom.TaxIdNumber = logViewerModels.FirstOrDefault(p => p.FieldName == "TaxIdNumber").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "Telephone") != null)
                    {
                        slShipFrom.Telephone = logViewerModels.FirstOrDefault(p => p.FieldName == "Telephone").ToCarrier;
                    }

                    if (logViewerModels.FirstOrDefault(p => p.FieldName == "TrackingNumber") != null)
                    {
                        slShipFrom.TrackingNumber = logViewerModels.FirstOrDefault(p => p.FieldName == "TrackingNumber").ToCarrier;
                    }

                    // One SaveChanges commits every field changed above.
                    dbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Lists the request's SLASN fields with the first record's values in ToCarrier only.
        /// Import mode wraps shipRequest.ASN in a one-item list. The default view takes its rows
        /// from Entities.Models.ASN and the full view from SLASN, using all public properties in
        /// both cases.
        /// </summary>
        public List<LogViewerModel> LoadASN(ShipRequest shipRequest, bool isDefaultView = true, bool isImportTransaction = false)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var erpASN = new List<SLASN>();
                if (isImportTransaction)
                {
                    erpASN.Add(shipRequest.ASN);
                }
                else
                {
                    erpASN = dbContext.SLASNs.Where(p => p.ShipRequest_Id == shipRequest.Id).ToList();
                }
                var logViewerModels = new List<LogViewerModel>();

                object asn = new object();

                if (isDefaultView)
                {
                    asn = new EvlaVia.Configuration.Entities.Models.ASN();
                }
                else
                {
                    asn = new EvlaVia.Configuration.Entities.SLASN();
                }

                foreach (var property in asn.GetType().GetProperties())
                {
                    var newLogViewerModel = new LogViewerModel
                    {
                        FieldName = property.Name,
                    };


                    // The first SLASN record supplies every row's value; erpShipFrom is only the
                    // local name for it.
                    var erpShipFrom = erpASN.FirstOrDefault();
                    if (erpShipFrom != null)
                    {
                        newLogViewerModel.ToCarrier = GetPropertyValue(erpShipFrom, property.Name);
                    }
                    logViewerModels.Add(newLogViewerModel);
                }

                return isDefaultView == true ? logViewerModels : logViewerModels.OrderBy(p => p.FieldName).ToList();
            }
        }

        /// <summary>
        /// Collects printed requests whose shipment information is flagged for both cross-border
        /// and EvlaVia consolidation, optionally limited by creation date, and merges them into one
        /// ShipRequest. The first match becomes the result, and the orders of every match, with
        /// their detail lines, are added to its Orders. ShipTo and ShipmentInformation come from
        /// the first match only. The other related members are set to fresh, empty objects.
        /// </summary>
        public ShipRequest GetCrossBorderTransaction(string sFromDate, string sToDate)
        {
            using (var dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Status is compared as text, so the enum is matched by its name.
                var status = Common.Enums.ShipmentStatus.Printed.ToString();
                // The inner join keeps only requests that have a ShipmentInformation row, and all
                // three conditions must hold on the same joined pair.
                var shipRequestQuery = dbContext.ShipRequests.Join(dbContext.ShipmentInformations, 
                    sr => sr.Id, 
                    shipmentInformation => shipmentInformation.ShipRequest_Id, 
                    (sr, shipmentInformation) => new { sr, shipmentInformation })
                    .Where(h => 
                    h.sr.Status == status && 
                    h.shipmentInformation.IsCrossBorderConsolidation == true &&
                    h.shipmentInformation.IsEvlaViaConsolidation == true).Select(h => h.sr);

                if (!string.IsNullOrEmpty(sFromDate))
                {
                    DateTime fromDate;
                    // Appending " 00:00" turns a date string d into d at midnight, and CreatedDate
                    // must be at or after it. Text that does not parse is ignored, which leaves
                    // that end of the range open.
                    if (DateTime.TryParse(sFromDate + " 00:00", out fromDate))
                    {
                        shipRequestQuery = shipRequestQuery.Where(p => p.CreatedDate >= fromDate);
                    }
                }

                if (!string.IsNullOrEmpty(sToDate))
                {
                    DateTime toDate;
                    // Appending " 23:59" makes the upper bound d at 23:59, compared with <=. Text
                    // that does not parse leaves this end of the range open.
                    if (DateTime.TryParse(sToDate + " 23:59", out toDate))
                    {
                        shipRequestQuery = shipRequestQuery.Where(p => p.CreatedDate <= toDate);
                    }
                }

                // Materializing here runs the combined query once; the loops below then iterate
                // this list while issuing their own queries.
                var shipRequest = shipRequestQuery.ToList();


                var newShipRequest = new ShipRequest();

                // With no match, the result stays a new, empty ShipRequest and still goes through
                // the steps below. With matches, the first element is the base; no ordering is
                // applied, so which match comes first is left to the database.
                if (shipRequest.Count > 0)
                {
                    newShipRequest = shipRequest[0];
                }
                //Get International Goods
                newShipRequest.InternationalGoods = new List<SLInternationalGood>();

                // Orders are loaded one request at a time and details one order at a time, so the
                // number of queries grows with the number of orders. Each detail is attached to
                // its order before that order is added to the merged request.
                foreach (var sr in shipRequest)
                {
                    var orders = dbContext.Orders.Where(p => p.ShipRequest_Id == sr.Id).ToList();

                    foreach (var order in orders)
                    {
                        var orderDetails = dbContext.OrderDetails.Where(p => p.Order_Id == order.Id).ToList();
                        foreach (var orderDetail in orderDetails)
                        {
                            order.OrderDetails.Add(orderDetail);
                        }
                        newShipRequest.Orders.Add(order);
                    }
                }

                //Get ShipFrom
                newShipRequest.ShipFrom = new SLShipFrom();

                //Get ShipTo
                newShipRequest.ShipTo = new ShipTo();
                // ShipTo is read for the base request only and replaces the blank one set just
                // before it. It is null when that request has none.
                newShipRequest.ShipTo = dbContext.ShipToes.FirstOrDefault(p => p.ShipRequest_Id == newShipRequest.Id);

                //Get InternationalDocumentation
                newShipRequest.InternationalDocumentation = new SLInternationalDocumentation();

                //Get ShipmentInformation
                newShipRequest.ShipmentInformation = new ShipmentInformation();
                // ShipmentInformation likewise comes from the base request only, and is null when
                // it has none.
                newShipRequest.ShipmentInformation = dbContext.ShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == newShipRequest.Id);

                //Get ASN
                newShipRequest.ASN = new SLASN();

                // InternationalGoods stays an empty list, and ShipFrom, InternationalDocumentation
                // and ASN are returned as newly constructed objects.
                return newShipRequest;
            }
        }
    }
}
