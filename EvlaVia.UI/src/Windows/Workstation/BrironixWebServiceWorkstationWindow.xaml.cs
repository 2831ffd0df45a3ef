/*
 * Turns shipping and voiding requests from the Brironix side into shipments or carrier voids.
 * Requests arrive either as XML strings pushed over a SignalR hub that the constructor connects
 * to, or as XML files dropped in a folder that StartFileWatcher watches. A freight request is
 * deserialized into a FreightInfoRequestDataSet, built into the inherited shipRequest, shown in
 * the order fields on the UI thread and then passed to Ship. An unfreight request yields PackIDs
 * that locate a stored shipment, which is voided between the BeforeVoidShip and AfterVoidShip
 * action formulas. The isStop flag is set by StopERPFunctions and cleared by StartFileWatcher, and
 * while it is set, file events are refused.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.Brironix.Datasets;
using EvlaVia.Helpers;
using EvlaVia.Helpers.ERPs.Brironix;
using EvlaVia.Library;
using EvlaVia.Library.Services.ERPs.Brironix;
using EvlaVia.Library.Voiders;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Xml.Serialization;
using Microsoft.AspNet.SignalR.Client;

namespace EvlaVia.UI.Windows.Workstation;

public partial class BrironixWebServiceWorkstationWindow : BaseWorkstationWindow
{
    /// <summary>
    /// Created on the first valid StartFileWatcher call and reused on later calls. It is disposed
    /// and set to null when the configured inbound path stops being valid.
    /// </summary>
    private FileSystemWatcher fileSystemWatcher;

    /// <summary>
    /// Together with fsLastPath, records the last event that was handled, so that repeat events for
    /// the same file within one second are dropped.
    /// </summary>
    private DateTime fsLastRaised;
    private string fsLastPath;
    private string erpWindowState;
    /// <summary>
    /// True between StopERPFunctions and the next StartFileWatcher. The watcher keeps raising
    /// events in that time, and FileSystemWatcher_Created rejects them.
    /// </summary>
    private bool isStop;

    public BrironixWebServiceWorkstationWindow()
    {
        // ConnectSignalR is async void, so construction does not wait for the hub connection.
        // Connection failures are logged inside it and never reach the caller.
        ConnectSignalR();
    }

    /// <summary>
    /// Passes erpWindowState unchanged along with the configured shipment-processing window title.
    /// </summary>
    protected override void ActivateERPScreen()
    {
        (new BrironixScreenSimulator(Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.WindowTitle)).SwitchToBrironixWindow(erpWindowState);
    }

    protected override void InitializeWorkstationScreen()
    {
       
    }
    protected override void StopERPFunctions()
    {
        base.StopERPFunctions();
        // Set after the base stop, so file events that arrive afterwards log an error instead of
        // starting a transaction.
        isStop = true;
    }

    private async void ConnectSignalR()
    {
        // With no hub address, no connection is made, and requests can then come only through the
        // file watcher.
        if (string.IsNullOrWhiteSpace(Config.ERP.Brironix.Address))
        {
            return;
        }

        // The StationId is the key that registers this client with the hub, so without it the
        // connection is not attempted at all.
        if (string.IsNullOrWhiteSpace(Config.ERP.Brironix.StationId))
        {
            EvlaViaMessageBox.Show("StationId is not configured — cannot register with FreightService. Set it in the Brironix connection settings.", "Brironix Connection Settings", MessageBoxButton.OK, MessageBoxImage.Hand);
            LogHelper.LogError("StationId is not configured — cannot register with FreightService. Set it in the Brironix connection settings.", "");
            return;
        }

        // The connection and proxy are kept on Config rather than on this window.
        Config.Connection = new HubConnection(Config.ERP.Brironix.Address);

        Config.HubProxy = Config.Connection.CreateHubProxy("FileHub");

        // Register for messages from server
        Config.HubProxy.On<string, bool>("OnFileReceived", (data, isFreight) =>
        {
            // The callback may run off the UI thread, which is why the process methods marshal
            // their text box updates through Dispatcher.Invoke.
            if (isFreight)
            {
                ProcessFreight(data);
            }
            else
            {
                ProcessUnFreight(data);
            }
        });

        // The handler is registered before Start, so no message arriving right after connecting is
        // missed. RegisterClient is sent only after Start completes, because Invoke needs a live
        // connection.
        try
        {
            await Config.Connection.Start();

            // Register client with a user ID
            await Config.HubProxy.Invoke("RegisterClient", Config.ERP.Brironix.StationId);
        }
        catch (Exception ex)
        {
            // A failed connection or registration is only logged, and this method makes no retry.
            LogHelper.LogError(ex.ToString(), "");
        }
    }

    public void StartFileWatcher()
    {
        // An invalid path also disposes any existing watcher, which stops all file events until a
        // valid path is configured.
        if (!IsValidPath(Config.ERP.Brironix.FilePathIN))
        {
            if (fileSystemWatcher != null)
            {
                fileSystemWatcher?.Dispose();
                fileSystemWatcher = null;
            }
            return;
        }

        if (fileSystemWatcher == null)
        {
            fileSystemWatcher = new FileSystemWatcher();
            // The Changed and Renamed events both route to FileSystemWatcher_Created, and Created
            // itself is not subscribed. New files are therefore picked up when they are written or
            // renamed into a matching name.
            fileSystemWatcher.Changed += new FileSystemEventHandler(FileSystemWatcher_Created);
            fileSystemWatcher.Renamed += new RenamedEventHandler(FileSystemWatcher_Created);
        }

        fileSystemWatcher.Path = Config.ERP.Brironix.FilePathIN;
        fileSystemWatcher.Filter = "*.xml";
        fileSystemWatcher.EnableRaisingEvents = true;
        isStop = false;
        LogHelper.LogMessage("Brironix File Watcher is started.", "", "StartFileWatcher");
    }

    private bool IsValidPath(string path)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return false;
            }

            if (!System.IO.Directory.Exists(path))
            {
                return false;
            }

            // A relative path fails here even if it exists. For example, "Inbound" under the
            // current directory passes Directory.Exists, but IsPathRooted returns false, so the
            // result is false.
            return System.IO.Path.IsPathRooted(path) && !System.IO.Path.GetInvalidPathChars().Any(c => path.Contains(c));
        }
        catch (Exception)
        {
            return false;
        }
    }

    private void FileSystemWatcher_Created(object sender, FileSystemEventArgs e)
    {
        if (isStop)
        {
            // The rejection is written to an error file in the outbound folder.
            string errorFilePath = Config.ERP.Brironix.FilePathOUT + "\\EvlaViaError.txt";
            LogHelper.LogError("Transaction can't be initiated because the configuration screen is open.", errorFilePath);
            return;
        }

        // Changed events often fire several times for one write. Suppose a.xml is handled at t=0
        // ms: a second a.xml event at t=200 ms has the same path and a gap of 1000 ms or less, so
        // it is dropped, while b.xml at t=200 ms is processed.
        if (e.FullPath != fsLastPath || DateTime.Now.Subtract(fsLastRaised).TotalMilliseconds > 1000.0)
        {
            LogHelper.LogMessage("File Watched found the file and going to process it. FileName=" + e.FullPath, "", "FileSystemWatcher_Created");
            fsLastRaised = DateTime.Now;
            fsLastPath = e.FullPath;
            // The short pause gives the writer time to release the file. If the file is still
            // locked, FileStream throws, and the process method logs the error to the error file.
            Thread.Sleep(100);
            // Routing tests the full path, including folder names, with Contains. Files matching
            // neither marker are ignored, and a path matching both is treated as freight.
            if (e.FullPath.Contains("EvlaViaBrironix_In"))
            {
                ProcessFreightFileWatcher(e.FullPath);
            }
            else if (e.FullPath.Contains("EvlaViaBrironix_UnFreight"))
            {
                ProcessUnFreightFileWatcher(e.FullPath);
            }
        }
    }

    private void FileSystemWatcher_Renamed(object sender, RenamedEventArgs e)
    {
        // Routes by the same path markers as FileSystemWatcher_Created, but without the isStop
        // check or the duplicate suppression.
        if (e.FullPath.Contains("EvlaViaBrironix_In"))
        {
            ProcessFreightFileWatcher(e.FullPath);
        }
        else if (e.FullPath.Contains("EvlaViaBrironix_UnFreight"))
        {
            ProcessUnFreightFileWatcher(e.FullPath);
        }
    }

    private void ProcessFreight(string data)
    {
        try
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(FreightInfoRequestDataSet));
            FreightInfoRequestDataSet requestFromBrironix = null;
            using (MemoryStream stream = new MemoryStream(new UTF8Encoding().GetBytes(data)))
            {
                requestFromBrironix = (FreightInfoRequestDataSet)xmlSerializer.Deserialize(stream);
            }
            InterfaceRequestBuilder builder = new InterfaceRequestBuilder();
            // The result is stored in the inherited shipRequest field, which the dispatcher
            // delegate below reads.
            shipRequest = builder.BuildInterfaceRequest(requestFromBrironix);
            // Dispatcher.Invoke is synchronous, so the order fields are updated before Ship
            // starts.
            base.Dispatcher.Invoke(delegate
            {
                txtOrderNumber.Text = shipRequest.ParentOrder.OrderId;
                // Shows the release number of the first order line. With no lines the text becomes
                // null.
                txtOrderRelease.Text = requestFromBrironix.OrderLine.FirstOrDefault()?.OrderRelNum.ToString();
            });
            Ship(shipRequest);
        }
        catch (Exception ex)
        {
            // Unlike the file-based path, errors here are logged without an error file.
            LogHelper.LogError(ex.ToString(), "");
        }
    }

    private void ProcessFreightFileWatcher(string filePath)
    {
        try
        {
            // Clears every XML file from the outbound folder before shipping. If any deletion
            // fails, DeleteFromFolder throws, and the request is abandoned and logged to the error
            // file.
            DeleteFromFolder(Config.ERP.Brironix.FilePathOUT, "*.xml");
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(FreightInfoRequestDataSet));
            FreightInfoRequestDataSet requestFromBrironix = null;
            // FileMode.Open throws if the file has been moved or deleted since the event, and the
            // catch below handles that.
            using (FileStream stream = new FileStream(filePath, FileMode.Open))
            {
                requestFromBrironix = (FreightInfoRequestDataSet)xmlSerializer.Deserialize(stream);
            }
            InterfaceRequestBuilder builder = new InterfaceRequestBuilder();
            shipRequest = builder.BuildInterfaceRequest(requestFromBrironix);
            base.Dispatcher.Invoke(delegate
            {
                txtOrderNumber.Text = shipRequest.ParentOrder.OrderId;
                txtOrderRelease.Text = requestFromBrironix.OrderLine.FirstOrDefault()?.OrderRelNum.ToString();
            });
            Ship(shipRequest);
        }
        catch (Exception ex)
        {
            string errorFilePath = Config.ERP.Brironix.FilePathOUT + "\\EvlaViaError.txt";
            LogHelper.LogError(ex.ToString(), errorFilePath);
        }
    }

    private void ProcessUnFreight(string data)
    {
        try
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(UnfreightInfoRequestDataSet));
            List<string> packIds = new List<string>();
            UnfreightInfoRequestDataSet requestFromBrironix = null;
            using (MemoryStream stream = new MemoryStream(new UTF8Encoding().GetBytes(data)))
            {
                requestFromBrironix = (UnfreightInfoRequestDataSet)xmlSerializer.Deserialize(stream);
                foreach (UnfreightInfoRequestDataSet.UnfreightCartonRequestRow cartonRow in requestFromBrironix.UnfreightCartonRequest.Rows)
                {
                    // A DBNull PackID becomes an empty string through ToString and is still added
                    // to the list.
                    packIds.Add(cartonRow["PackID"].ToString());
                }
            }
            ShipRequestRepository shipRepo = new ShipRequestRepository();
            CarrierVoidRepository carrierVoidRepo = new CarrierVoidRepository();
            // The shipment is looked up from the collected PackIDs. If none is found, the method
            // only logs and returns.
            ShipRequest shipRequest = shipRepo.GetShipRequest(packIds);
            if (shipRequest == null)
            {
                LogHelper.LogMessage("No shipment is found.");
                return;
            }
            LogHelper.LogMessage("Voiding the selected shipment with Id : " + shipRequest.Id);
            ShipResult shipResult = new ShipResult();
            shipResult = shipRepo.GetShipResultByPK(shipRequest.Id);
            Voider voider = new Voider();
            CarrierVoid carrierVoid = carrierVoidRepo.CreateNewObject(shipRequest, shipResult, shipRequest.Carrier);
            // A void that already exists for this tracking number and carrier is reported in a
            // message box and not repeated.
            if (carrierVoidRepo.IsAlreadyVoided(carrierVoid, shipRequest.Carrier))
            {
                string msg = "A carrier void with tracking number(" + carrierVoid.TrackingNumber + ") and Carrier(" + carrierVoid.CarrierServiceName + ") already exits.";
                EvlaViaMessageBox.Show(msg, "Log Viewer - Void Shipment", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                LogHelper.LogMessage(msg);
                return;
            }
            ActionFormulaHelper.Execute(ActionFormulaType.BeforeVoidShip, shipRequest, shipResult);
            List<VoidShipment> voidShipmentList = new List<VoidShipment>
            {
                new VoidShipment(carrierVoid, shipRequest, shipResult)
            };
            // AfterVoidShip runs only if Void returns without throwing; otherwise the catch only
            // logs.
            voider.Void(voidShipmentList);
            ActionFormulaHelper.Execute(ActionFormulaType.AfterVoidShip, shipRequest, shipResult);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.ToString(), "");
        }
    }

    private void ProcessUnFreightFileWatcher(string filePath)
    {
        try
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(UnfreightInfoRequestDataSet));
            List<string> packIds = new List<string>();
            UnfreightInfoRequestDataSet requestFromBrironix = null;
            using (FileStream stream = new FileStream(filePath, FileMode.Open))
            {
                requestFromBrironix = (UnfreightInfoRequestDataSet)xmlSerializer.Deserialize(stream);
                foreach (UnfreightInfoRequestDataSet.UnfreightCartonRequestRow cartonRow in requestFromBrironix.UnfreightCartonRequest.Rows)
                {
                    packIds.Add(cartonRow["PackID"].ToString());
                }
            }
            ShipRequestRepository shipRepo = new ShipRequestRepository();
            CarrierVoidRepository carrierVoidRepo = new CarrierVoidRepository();
            ShipRequest shipRequest = shipRepo.GetShipRequest(packIds);
            if (shipRequest == null)
            {
                LogHelper.LogMessage("No shipment is found.");
                return;
            }
            LogHelper.LogMessage("Voiding the selected shipment with Id : " + shipRequest.Id);
            ShipResult shipResult = new ShipResult();
            shipResult = shipRepo.GetShipResultByPK(shipRequest.Id);
            Voider voider = new Voider();
            CarrierVoid carrierVoid = carrierVoidRepo.CreateNewObject(shipRequest, shipResult, shipRequest.Carrier);
            if (carrierVoidRepo.IsAlreadyVoided(carrierVoid, shipRequest.Carrier))
            {
                string msg = "A carrier void with tracking number(" + carrierVoid.TrackingNumber + ") and Carrier(" + carrierVoid.CarrierServiceName + ") already exits.";
                EvlaViaMessageBox.Show(msg, "Log Viewer - Void Shipment", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                LogHelper.LogMessage(msg);
                return;
            }
            ActionFormulaHelper.Execute(ActionFormulaType.BeforeVoidShip, shipRequest, shipResult);
            List<VoidShipment> voidShipmentList = new List<VoidShipment>
            {
                new VoidShipment(carrierVoid, shipRequest, shipResult)
            };
            voider.Void(voidShipmentList);
            ActionFormulaHelper.Execute(ActionFormulaType.AfterVoidShip, shipRequest, shipResult);
        }
        catch (Exception ex)
        {
            string errorFilePath = Config.ERP.Brironix.FilePathOUT + "\\EvlaViaError.txt";
            // Errors from file-based unfreight requests go to the error file in the outbound
            // folder.
            LogHelper.LogError(ex.ToString(), errorFilePath);
        }
    }

    private void DeleteFromFolder(string folderPath, string searchPattern)
    {
        // GetFiles throws if the folder is missing, and that exception propagates uncaught to the
        // caller.
        string[] files = System.IO.Directory.GetFiles(folderPath, searchPattern);
        foreach (string file in files)
        {
            try
            {
                LogHelper.LogMessage("Deleting:  " + file);
                System.IO.File.Delete(file);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                // Files deleted before the failure stay deleted. The original exception is logged,
                // and the caller receives only the file name.
                throw new Exception("Unable to delete " + file);
            }
        }
    }
}
