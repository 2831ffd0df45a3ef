/*
 * Watches a configured folder for DataScope XML shipment files and turns each one into a ship
 * request for the SYSPRO workstation. Watcher events only enqueue the file path. A single
 * thread-pool worker then takes files from the queue under a lock, so files are parsed and shipped
 * one at a time in arrival order. Each file is parsed into orders and parcels and moved into a
 * Processed subfolder. It is then either handed to the workstation window for interactive shipping
 * or shipped automatically, and the automatic path afterwards moves it to Shipped or Errors. The
 * fields shipRequest and processingFile carry the current file's state between these steps.
 */
using System;
using System.IO;
using System.Windows;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using System.Xml.Serialization;
using System.Linq;
using System.Text.RegularExpressions;
using EvlaVia.Helpers.DataScope.Models;
using System.Collections.Concurrent;
using System.Threading;
using EvlaVia.UI.Windows.Workstation;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.AppCode.Managers.Syspro
{
    internal class DataScopeFileManager
    {
        /// <summary>
        /// Configured and enabled only by Initialize; the constructor attaches just the Created
        /// handler.
        /// </summary>
        private readonly FileSystemWatcher fileSystemWatcher;
        private ShipRequest shipRequest;
        private readonly ShipRequestRepository shipRequestRepository = new ShipRequestRepository();
        private readonly AutoShipmentRepository autoShipmentRepository = new AutoShipmentRepository();
        SysproWorkstationWindow sysproWorkstationWindow;
        /// <summary>
        /// Paths of created files waiting for the worker, kept in the order the watcher reported
        /// them.
        /// </summary>
        private ConcurrentQueue<string> datascopeFiles = new ConcurrentQueue<string>();
        private object lockObject = new object();
        /// <summary>
        /// Set when a worker is queued, and cleared when the worker finds the queue empty or fails;
        /// paths that arrive while it is set are left for the running worker.
        /// </summary>
        bool isProcessing = false;
        bool isDatascopeAllowUIShipping;
        /// <summary>
        /// Path of the file being handled. After a successful parse it points at the copy in the
        /// Processed folder, which is what later moves and the ship request refer to.
        /// </summary>
        string processingFile = "";

        /// <summary>
        /// The window must be a SysproWorkstationWindow, otherwise the field is null; both shipping
        /// paths use this field.
        /// </summary>
        internal DataScopeFileManager(ShipRequest shipRequest, Window window)
        {
            this.shipRequest = shipRequest;
            this.sysproWorkstationWindow = window as SysproWorkstationWindow;
            fileSystemWatcher = new FileSystemWatcher();
            fileSystemWatcher.Created += new FileSystemEventHandler(fileSystemWatcher_Created);
        }

        /// <summary>
        /// Turns watching on or off, and must run before any file is seen, because the folder and
        /// filter are set only here. A disabled flag, a blank location or a missing folder all
        /// leave events off, and only the missing folder shows a message.
        /// </summary>
        internal void Initialize(bool isEnabled)
        {
            string filePath = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.FileLocation;
            if (!isEnabled || string.IsNullOrWhiteSpace(filePath))
            { 
                fileSystemWatcher.EnableRaisingEvents = false;
                return;
            }

            if (!Directory.Exists(filePath))
            {
                EvlaViaMessageBox.Show("Datascope: File Location doesn't exists. File Location: " + filePath, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                LogHelper.LogMessage("File Location doesn't exists. File Location:" + filePath);
                fileSystemWatcher.EnableRaisingEvents = false;
                return;
            }

            // Only top-level XML files raise events, so files moved into the Processed, Shipped
            // and Errors subfolders do not come back through the watcher.
            fileSystemWatcher.Filter = "*.xml";
            fileSystemWatcher.Path = filePath;
            fileSystemWatcher.IncludeSubdirectories = false;
            fileSystemWatcher.EnableRaisingEvents = isEnabled;

            shipRequest = new ShipRequest();
        }

        /// <summary>
        /// Runs on a watcher thread and does no file work itself, so the handler returns quickly.
        /// </summary>
        private void fileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            lock (lockObject)
            {
                datascopeFiles.Enqueue(e.FullPath);
            }

            if (!isProcessing)
            {
                isProcessing = true;
                ThreadPool.QueueUserWorkItem(new WaitCallback(ProcessFile));
            }
        }

        /// <summary>
        /// Worker loop: takes one path at a time, then parses, moves and ships it, all while
        /// holding the lock, so each file finishes shipping before the next is taken. It ends when
        /// the queue is empty. An exception stops the loop and clears isProcessing, and any queued
        /// paths wait until the next Created event starts a new worker.
        /// </summary>
        internal void ProcessFile(Object state)
        {
            try
            {
                // Read once per worker run, so a change to this setting applies from the next run.
                isDatascopeAllowUIShipping = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.IsDatascopeAllowUIShipping;
                while (true)
                {
                    lock (lockObject)
                    {
                        if (datascopeFiles.Count == 0)
                        {
                            isProcessing = false;
                            return;
                        }

                        string fileName;
                        datascopeFiles.TryDequeue(out fileName);

                        if (!ProcessFile(fileName))
                        {
                            LogHelper.LogMessage("DataScope: File processing failed.");
                            // A file that fails is logged and skipped; if it failed before the
                            // move, it stays in the watched folder.
                            continue;
                        }

                        //Shipping
                        if (isDatascopeAllowUIShipping)
                        {
                            PerformUIShipping();
                        }
                        else
                        {
                            PerformAutoShipping();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                isProcessing = false;
                LogHelper.LogMessage("DataScope Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Leaves the shipment to the workstation: fills the order and box fields and calls Ship on
        /// the UI thread. Dispatcher.Invoke blocks this worker until Ship returns. This path does
        /// not move the file on to Shipped or Errors.
        /// </summary>
        private void PerformUIShipping()
        {
            shipRequest.IsAutomatedShipping = false;
            // The processed file path travels with the request in CustomField.
            shipRequest.CustomField = processingFile;
            Application.Current.Dispatcher.Invoke(() =>
            {
                sysproWorkstationWindow.GainFocus();
                sysproWorkstationWindow.txtOrderNumber.Text = shipRequest.ParentOrder.OrderId;
                sysproWorkstationWindow.txtBoxes.Text = shipRequest.NumberOfParcels.ToString();
                sysproWorkstationWindow.Ship(shipRequest);
            });
        }

        /// <summary>
        /// Records an AutoShipment run and ships through ShippingManager. The finally block then
        /// saves the request, writes the per-request result row, closes the run and moves the file,
        /// whether shipping succeeded, failed or threw.
        /// </summary>
        private void PerformAutoShipping()
        {
            AutoShipment autoShipment = new AutoShipment();
            bool IsShipped = false;
            try
            {
                autoShipment.FormulaName = "Datascope";
                autoShipment.NoOfShipments = 1;
                autoShipment.NoOfOrders = shipRequest.Orders.Count;
                autoShipment.StartedAt = DateTime.Now;
                autoShipment.IsRunning = true;
                // Inserted before shipping so that its Id exists for the link row written in
                // finally.
                autoShipmentRepository.Insert(autoShipment);
                shipRequest.IsAutomatedShipping = true;
                ShippingManager shippingManager = new ShippingManager();
                AutoResetEvent autoResetEvent = new AutoResetEvent(false);
                IsShipped = shippingManager.Ship(shipRequest, autoResetEvent, sysproWorkstationWindow, sysproWorkstationWindow.Dispatcher);
            }
            catch (Exception ex)
            {
                // An exception leaves IsShipped false, so the message stored here becomes the
                // Error of the result row.
                shipRequest.ErrorMessage = "Exception in Ship order:" + ex.ToString();
                LogHelper.LogMessage("Exception in Ship order:" + ex.ToString());
            }
            finally
            {
                shipRequestRepository.UpdateShipRequest(shipRequest);

                AutoShipmentShipRequestRepository autoShipmentShipRequestRepository = new AutoShipmentShipRequestRepository();
                AutoShipmentShipRequest autoShipmentShipRequest = new AutoShipmentShipRequest();
                autoShipmentShipRequest.ShipRequest_Id = shipRequest.Id;
                autoShipmentShipRequest.AutoShipment_Id = autoShipment.Id;
                autoShipmentShipRequest.IsSucceeded = IsShipped;
                if (!IsShipped)
                {
                    autoShipmentShipRequest.Error = shipRequest.ErrorMessage;
                    LogHelper.LogMessage("Datascope: Error in shipping order. " + shipRequest.ErrorMessage);
                }

                autoShipmentShipRequest.NoOfOrders = shipRequest.Orders.Count;
                // Order ids are joined with commas; for example, orders 1001 and 1002 give
                // "1001,1002".
                autoShipmentShipRequest.OrderIds = string.Join(",", shipRequest.Orders.Select(p => p.OrderId).ToArray());

                autoShipmentShipRequestRepository.Insert(autoShipmentShipRequest);

                LogHelper.LogMessage("Method ShipOrder() ended.");

                autoShipment.IsRunning = false;
                autoShipment.EndedAt = DateTime.Now;
                autoShipmentRepository.Update(autoShipment);

                FinalizeDatascopeShipment(IsShipped);
            }
        }

        /// <summary>
        /// Moves the processed file into Shipped or Errors under the watched folder, replacing any
        /// file of the same name there. Failures are only logged, so the file can remain in
        /// Processed.
        /// </summary>
        private void FinalizeDatascopeShipment(bool isShipped)
        {
            try
            {
                if (isShipped) //Shipped
                {
                    string shippedPath = Path.Combine(Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.FileLocation, "Shipped");
                    if (!Directory.Exists(shippedPath))
                    {
                        Directory.CreateDirectory(shippedPath);
                    }

                    string destinationFile = Path.Combine(shippedPath, Path.GetFileName(processingFile));
                    if (File.Exists(destinationFile))
                    {
                        File.Delete(destinationFile);
                    }

                    File.Move(processingFile, destinationFile);
                }
                else //Not Shipped
                {
                    string errorPath = Path.Combine(Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.FileLocation, "Errors");
                    if (!Directory.Exists(errorPath))
                    {
                        Directory.CreateDirectory(errorPath);
                    }

                    string destinationFile = Path.Combine(errorPath, Path.GetFileName(processingFile));
                    if (File.Exists(destinationFile))
                    {
                        File.Delete(destinationFile);
                    }

                    File.Move(processingFile, destinationFile);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("FinalizeDatascopeShipment Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Fails without touching the file when the packaging type is not DataScope or the file is
        /// missing. On a successful parse it moves the file into Processed, deleting any older file
        /// of the same name there first.
        /// </summary>
        internal bool ProcessFile(string fileName)
        {
            processingFile = fileName;
            if (Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType != PackagingOptionType.DataScope.ToString())
                return false;

            if (!File.Exists(fileName))
            {
                LogHelper.LogMessage("Datascope: File not found.");
                return false;
            }

            // A new request per file, so orders and parcels from the previous file are not carried
            // over.
            shipRequest = new ShipRequest();
            shipRequest.InitializeObjects();
            shipRequest.IsDataScopeShipment = true;

            bool isParsed = ParseAndLoadOrder(fileName, shipRequest);
            if (!isParsed)
            {
                return false;
            }
           
            string processedPath = Path.Combine(Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.FileLocation, "Processed");
            if (!Directory.Exists(processedPath))
            {
                Directory.CreateDirectory(processedPath);
            }

            processingFile = Path.Combine(processedPath, Path.GetFileName(fileName));
            if (File.Exists(processingFile))
            {
                File.Delete(processingFile);
            }

            File.Move(fileName, processingFile);
            return isParsed;
        }

        /// <summary>
        /// Fills shipRequest from the XML: one order per Order element, and one parcel per Tare, or
        /// per Pack when there are no Tares. Returns false when there are no orders, when any order
        /// number cannot be loaded from the ERP, or on any exception, which is logged.
        /// </summary>
        private bool ParseAndLoadOrder(string fileName, ShipRequest shipRequest)
        {
            bool IsParsed = false;
            try
            {
                LogHelper.LogMessage("Processing DataScope File: " + fileName);
                FileHelper.WaitForFileToBeAccessable(fileName);
                XmlSerializer serializer = new XmlSerializer(typeof(Shipments));
                Shipments shipments = new Shipments();
                using (FileStream STREAM = new FileStream(fileName, FileMode.Open))
                {
                    shipments = (Shipments)serializer.Deserialize(STREAM);
                }

                Shipment shipment = shipments.Shipment;
                if (shipment.Order.Count < 1)
                {
                    LogHelper.LogMessage("DataScope: Order Line not available in file.");
                    return false;
                }

                OrderManager orderManager = new OrderManager();
                foreach (ShipmentOrder shipmentOrder in shipment.Order)
                {
                    string orderNumber = "";
                    if (shipmentOrder.Dispatch != null && !string.IsNullOrEmpty(shipmentOrder.Dispatch))
                    {
                        // Sets the global SYSPRO mode for each order: Dispatch mode with the
                        // Dispatch number when one is present, otherwise Delivery mode with the
                        // order Number. The last order's mode stays set after parsing.
                        Config.ERP.Syspro.Mode = SysproConfigMode.Dispatch;
                        orderNumber = shipmentOrder.Dispatch;
                    }
                    else
                    {
                        Config.ERP.Syspro.Mode = SysproConfigMode.Delivery;
                        orderNumber = shipmentOrder.Number;
                    }

                    var order = orderManager.GetOrderByOrderId(orderNumber);
                    if (!orderManager.IsOrderLoaded)
                    {
                        LogHelper.LogMessage("DataScope: Order Number not found in ERP.");
                        return false;
                    }
                    // Only the first order added is flagged as parent.
                    order.IsParent = (shipRequest.Orders.Count == 0);
                    shipRequest.Orders.Add(order);
                }

                string packageType = "";
                // Any carton count above zero makes every parcel a Case; zero or less makes every
                // parcel a Pallet.
                if (shipment.Cartons > 0)
                {
                    packageType = "Case";
                }
                else
                {
                    packageType = "Pallet";
                }

                if(shipment.Printer != null)
                {
                    shipRequest.ParentOrder.OrderCustom1 = shipment.Printer;
                }

                if (shipment.Tare != null && shipment.Tare.Count > 0)
                {
                    foreach (Tare tare in shipment.Tare)
                    {
                        Parcel parcel = new Parcel();
                        parcel.ParActualWeight = tare.Weight;
                        parcel.Length = tare.Length;
                        parcel.Width = tare.Width;
                        parcel.Height = tare.Height;
                        parcel.ParType = packageType;
                        // With tares, each tare becomes one parcel, and its pack count is stored
                        // as the pieces on the pallet.
                        parcel.PiecesOnPallet = tare.Pack.Count;
                        shipRequest.Parcels.Add(parcel);
                    }
                }
                else
                {
                    foreach (Pack pack in shipment.Pack)
                    {
                        // Keeps only the digits of the pack number; for example, "PK-0012" becomes
                        // "0012".
                        string packageId = Regex.Replace(pack.Number, "[^0-9]", "");
                        Parcel parcel = new Parcel();
                        parcel.ParActualWeight = pack.Weight;
                        parcel.Length = pack.Length;
                        parcel.Width = pack.Width;
                        parcel.Height = pack.Height;
                        parcel.ParType = packageType;
                        parcel.ERPPackageId = packageId;
                        parcel.ERPShipmentId = shipment.Number;
                        shipRequest.Parcels.Add(parcel);
                    }
                }
                // The parcel count is copied to both places, so it equals the number of tares or
                // packs read.
                shipRequest.NumberOfParcels = shipRequest.Parcels.Count;
                shipRequest.ShipmentInformation.NumberOfParcels = shipRequest.Parcels.Count;
                IsParsed = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Datascope Error: " + ex.ToString());
            }

            return IsParsed;
        }
    }
}
