/*
 * Receives shipment ids from the riteSCAN listener and turns the matching packing data into a
 * shipment on the UI thread. Initialize hands BeginTransaction to the listener as its callback.
 * Each call is marshalled through the stored dispatcher. It reads box rows from either a SQLite
 * file or a SQL Server connection, chosen by configuration. Those rows become a new ShipRequest
 * with one order per distinct id and one parcel per box. The listener is marked busy before the
 * window ships, and ResetTcpService is the way to change that flag afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Library.Services.PackingIntegration.RiteSCAN;
using EvlaVia.Syspro.Library.Helpers;
using EvlaVia.UI.Windows.Workstation;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.AppCode.Managers.Syspro
{
    class RiteScanManager
    {
        private ShipRequest shipRequest;
        private SysproWorkstationWindow sysproWorkstationWindow;

        /// <summary>
        /// The dispatcher passed in at construction; BeginTransaction runs all its work through it.
        /// </summary>
        private Dispatcher Dispatcher { get; set; }
        
        /// <summary>
        /// The listener that calls BeginTransaction once Start has been given it in Initialize.
        /// </summary>
        private RiteScanService tcpListenerService = new RiteScanService();
        
        internal RiteScanManager(ShipRequest shipRequest, Window window, Dispatcher dispatcher)
        {
            this.shipRequest = shipRequest;
            this.sysproWorkstationWindow = window as SysproWorkstationWindow;

            this.Dispatcher = dispatcher;
        }

        internal void Initialize(bool isEnabled)
        {
            if (isEnabled)
            {
                tcpListenerService.Start(BeginTransaction);
            }
            else
            {
                tcpListenerService.Stop();
            }
        }

        public void BeginTransaction(string shipmentId, bool isFromShipStation)
        {
            // Invoke is synchronous. Because the try block wraps everything, each exception is
            // logged and swallowed, and the listener's callback never sees one.
            Dispatcher.Invoke(() =>
            {
                try
                {
                    // Requests that arrive while a shipment is running are dropped, with nothing
                    // logged here.
                    if (this.sysproWorkstationWindow.IsTransactionInProgress)
                    {
                        return;
                    }

                    bool isDeliveryConfig = Config.ERP.Syspro.Mode == SysproConfigMode.Delivery;
                    string riteScanDataSourceType = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.RiteScanDataSourceType;

                    DataTable dtBox;
                    string orderIdColumnName = "";

                    // Sqlite
                    if (riteScanDataSourceType == RiteScanDataSourceType.SQLite.ToString())
                    {
                        // Delivery mode reads the sales-order tables keyed by SalesOrder; every
                        // other mode reads the dispatch-note tables keyed by DispatchNote.
                        string boxTableName = isDeliveryConfig ? "SalesOrderBox" : "DispatchNoteBox";
                        string boxItemTableName = isDeliveryConfig ? "SalesOrderBoxItem" : "DispatchNoteBoxItem";

                        orderIdColumnName = isDeliveryConfig ? "SalesOrder" : "DispatchNote";

                        dtBox = LoadSQLiteTable(shipmentId, orderIdColumnName, boxTableName, boxItemTableName, isFromShipStation);
                    }
                    else // SQL server
                    {
                        // Any data source type other than SQLite, including an empty setting,
                        // takes this branch.
                        LogHelper.LogMessage("riteScanDataSourceType: " + riteScanDataSourceType, source: "BeginTransaction");
                        dtBox = this.LoadSqlServerTable(shipmentId, isDeliveryConfig);
                        orderIdColumnName = isDeliveryConfig ? "OrderNumber" : "DispatchNumber";
                    }

                    // A null table means the loader has already shown or logged why.
                    var hasNoParcel = dtBox == null || dtBox.Rows.Count < 1;
                    // A ShipStation request with no box data falls back to shipping the single
                    // order without packing details.
                    if (hasNoParcel && isFromShipStation)
                    {
                        LogHelper.LogMessage(string.Format("hasNoParcel {0} && isFromShipStation {1}", hasNoParcel, isFromShipStation), source: "BeginTransaction");
                        sysproWorkstationWindow.ShipSingleOrder();
                        return;
                    }
                    else if (hasNoParcel)
                    {
                        EvlaViaMessageBox.Show("Parcels information is not found");
                        return;
                    }

                    this.shipRequest = new ShipRequest();
                    this.shipRequest.InitializeObjects();

                    OrderManager orderManager = new OrderManager();
                    foreach (DataRow row in dtBox.Rows)
                    {
                        // Each row is one box (or, for SQLite, one box item), so one order id
                        // repeats across rows. The padded id is used for both the duplicate check
                        // and the lookup.
                        string orderId = SysproUtils.PadOrderId(row[orderIdColumnName].ToString());

                        // duplicate orders should not be added
                        if (this.shipRequest.Orders.Count(p => p.OrderId == orderId) > 0)
                        {
                            continue;
                        }

                        Order order = orderManager.GetOrderByOrderId(orderId);

                        // An unknown order ends the request silently, and the half-filled
                        // ShipRequest stays in the field.
                        if (!orderManager.IsOrderLoaded)
                        {
                            return;
                        }

                        // Only the first distinct order gets IsParent.
                        order.IsParent = this.shipRequest.Orders.Count == 0;
                        this.shipRequest.Orders.Add(order);
                    }

                    LogHelper.LogMessage("orders are loaded", source: "BeginTransaction");

                    HashSet<string> loadedBoxIds = new HashSet<string>();
                    foreach (DataRow rowBox in dtBox.Rows)
                    {
                        // one parcel per box when box items are joined in
                        if (riteScanDataSourceType == RiteScanDataSourceType.SQLite.ToString() && !loadedBoxIds.Add(rowBox["BoxId"].ToString()))
                        {
                            continue;
                        }

                        Parcel parcel = new Parcel();

                        double value;
                        // A null or unparsable value leaves the Parcel default in place; the same
                        // holds for the three checks below.
                        if (!rowBox.IsNull("Width") && double.TryParse(rowBox["Width"].ToString(), out value))
                        {
                            parcel.Width = value;
                        }

                        if (!rowBox.IsNull("Height") && double.TryParse(rowBox["Height"].ToString(), out value))
                        {
                            parcel.Height = value;
                        }

                        if (!rowBox.IsNull("Length") && double.TryParse(rowBox["Length"].ToString(), out value))
                        {
                            parcel.Length = value;
                        }

                        if (!rowBox.IsNull("Weight") && double.TryParse(rowBox["Weight"].ToString(), out value))
                        {
                            parcel.ParActualWeight = value;
                        }

                        this.shipRequest.Parcels.Add(parcel);
                    }

                    LogHelper.LogMessage("parcels are loaded", source: "BeginTransaction");

                    this.shipRequest.IsPackingProgramShipment = true;

                    // Flags the listener as busy before shipping; ResetTcpService(false) clears
                    // the flag.
                    this.ResetTcpService(true);

                    this.sysproWorkstationWindow.txtOrderNumber.Text = this.shipRequest.ParentOrder.OrderId;
                    this.sysproWorkstationWindow.txtBoxes.Text = this.shipRequest.Parcels.Count.ToString();

                    this.sysproWorkstationWindow.EnabledDisabledControls(false);
                    this.sysproWorkstationWindow.GainFocus();
                    this.sysproWorkstationWindow.Ship(this.shipRequest);
                }
                catch (Exception ex)
                {
                    // The whole exception, stack included, goes to the log; the user sees no
                    // message.
                    LogHelper.LogMessage("riteScanManager BeginTransaction: " + ex.ToString(), source: "BeginTransaction");
                }
            });
        }

        private DataTable LoadSQLiteTable(string shipmentId, string orderIdColumnName, string boxTableName, string boxItemTableName, bool isFromShipStation)
        {
            string sqliteDBPath = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.RiteScanDBPath;
            // Null is returned on every failure here, and the caller reports it as missing parcels
            // unless the request came from ShipStation.
            if (string.IsNullOrWhiteSpace(sqliteDBPath))
            {
                EvlaViaMessageBox.Show("riteSCAN Sqlite DB path is not specified in EvlaVia Configurations.", "",
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }

            if (!File.Exists(sqliteDBPath))
            {
                EvlaViaMessageBox.Show("riteSCAN Sqlite DB file is not found.", "", MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return null;
            }

            string selectDBQuery = "";

            if(isFromShipStation)
            {
                // The ShipStation path matches the order or dispatch column as text, with quotes
                // doubled by EscapeSqlValue. DISTINCT drops identical joined rows.
                selectDBQuery = "SELECT distinct b.Width,b.Height,b.Length,b.Weight, bi.BoxId, bi.Quantity,bi." + orderIdColumnName +
                              " FROM " + boxItemTableName + " bi INNER JOIN " + boxTableName + " b ON bi.BoxId = b.Id WHERE bi." + orderIdColumnName + " = '" + EscapeSqlValue(shipmentId) + "'";
            } else
            {
                long shipmentNumber;
                // Other ids must be whole numbers and are inlined unquoted: "1042" gives "WHERE
                // b.ShipmentId = 1042", and "A-1" is logged and returns null.
                if (!long.TryParse(shipmentId, out shipmentNumber))
                {
                    LogHelper.LogMessage("Invalid shipmentId: " + shipmentId, source: "LoadSQLiteTable");
                    return null;
                }

                selectDBQuery = "SELECT distinct b.Width,b.Height,b.Length,b.Weight, bi.BoxId, bi.Quantity,bi." + orderIdColumnName +
                           " FROM " + boxItemTableName + " bi INNER JOIN " + boxTableName + " b ON bi.BoxId = b.Id WHERE b.ShipmentId = " + shipmentNumber;
            }

            LogHelper.LogMessage("Select statement to load data from RiteScan SQLite" + Environment.NewLine + selectDBQuery, source: "LoadSQLiteTable");
            DataTable dtBox = SqliteClientHelper.GetDataTable(selectDBQuery, sqliteDBPath);
            if (dtBox == null)
            {
                LogHelper.LogMessage("dtBox is null for shipmentId: " + shipmentId, source: "LoadSQLiteTable");
                return null;
            }
            LogHelper.LogMessage(string.Format("dtBox.Count{0}", dtBox.Rows.Count), source: "LoadSQLiteTable");
            return dtBox;
        }

        private DataTable LoadSqlServerTable(string shipmentId, bool isDeliveryConfig)
        {
            bool isConnectionIdProvided = !string.IsNullOrWhiteSpace(Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.RiteScanDataSourceId);
            if (!isConnectionIdProvided)
            {
                EvlaViaMessageBox.Show("riteSCAN Sql Server Connection is not selected.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }

            // Convert.ToInt64 throws FormatException for a non-numeric id; BeginTransaction's
            // catch logs it.
            long riteScanConnectionId = Convert.ToInt64(Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.RiteScanDataSourceId);
            string connectionString = Config.ERP.GetADONetConnectionString(riteScanConnectionId);

            if(string.IsNullOrWhiteSpace(connectionString))
            {
                EvlaViaMessageBox.Show("riteSCAN Sql Server Connection is not selected.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }

            // These names match the caller's orderIdColumnName for SQL Server, so
            // row[orderIdColumnName] finds the ids. Each returned row becomes one parcel.
            string shipmentIdColumname = isDeliveryConfig ? "OrderNumber" : "DispatchNumber";

            // SELECT * must supply the Width, Height, Length and Weight columns that
            // BeginTransaction reads.
            string selectQuery = "select * from Shipments where " + shipmentIdColumname + "='" + EscapeSqlValue(shipmentId) + "'";

            LogHelper.LogMessage("Select statement to load data from RiteScan SQL Server" + Environment.NewLine + selectQuery, source: "LoadSqlServerTable");

            return new SqlClientHelper(connectionString).GetDataTable(selectQuery);
        }

        private static string EscapeSqlValue(string value)
        {
            // Single quotes are doubled so the value stays inside its string literal: "O'Brien"
            // becomes "O''Brien". Null passes through.
            return value == null ? null : value.Replace("'", "''");
        }

        public void ResetTcpService(bool isInProgress)
        {
            tcpListenerService.IsInProcess = isInProgress;
        }
    }
}
