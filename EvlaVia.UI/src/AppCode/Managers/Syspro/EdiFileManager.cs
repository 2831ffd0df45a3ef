/*
 * Watches the configured packing folder and turns each new file whose name starts with "adein."
 * into a shipment. The watcher's Created event runs off the UI thread. It checks that the window
 * is idle, then moves to the UI thread through the application dispatcher. There ProcessEdiFile
 * reads the Cadacus file into a fresh ShipRequest of orders and parcels, and the window ships it.
 * InitializeEdi must run first to point the watcher at the folder and switch events on; until then
 * the watcher raises nothing.
 */
using System;
using System.IO;
using System.Windows;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Cadacus;
using EvlaVia.UI.Windows.Workstation;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.AppCode.Managers.Syspro
{
    class EdiFileManager
    {
        /// <summary>
        /// Replaced by a new ShipRequest in InitializeEdi and in every ProcessEdiFile call, so the
        /// constructor's value only lasts until the first of those runs.
        /// </summary>
        private ShipRequest shipRequest;
        private SysproWorkstationWindow sysproWorkstationWindow = null;
        readonly FileSystemWatcher ediFileSystemWatcher;

        internal EdiFileManager(ShipRequest shipRequest, Window window)
        {
            this.shipRequest = shipRequest;
            // The as-cast leaves this field null for any window that is not a
            // SysproWorkstationWindow.
            this.sysproWorkstationWindow = window as SysproWorkstationWindow;
            this.ediFileSystemWatcher = new FileSystemWatcher();
            // The handler is attached once here; whether it fires is governed only by
            // EnableRaisingEvents, set in InitializeEdi.
            this.ediFileSystemWatcher.Created += new FileSystemEventHandler(this.ediFileSystemWatcher_Created);
        }

        internal void InitializeEdi(bool isEnabled)
        {
            string path = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.FileLocation;

            // Directory.Exists is false for a null or empty setting too, so watching is switched
            // off before Path is assigned, which would throw for a folder that does not exist.
            if (!Directory.Exists(path))
            {
                ediFileSystemWatcher.EnableRaisingEvents = false;
                return;
            }

            if (!isEnabled || string.IsNullOrWhiteSpace(path))
            {
                this.ediFileSystemWatcher.EnableRaisingEvents = false;
                return;
            }

            this.ediFileSystemWatcher.Path = path;
            // Every file in the folder raises Created; the handler's name-prefix test picks out
            // the ADEIN files.
            this.ediFileSystemWatcher.Filter = "*.*";
            this.ediFileSystemWatcher.IncludeSubdirectories = false;

            this.ediFileSystemWatcher.EnableRaisingEvents = isEnabled;

            this.shipRequest = new ShipRequest();
        }

        internal void Delete_ADEIN_File()
        {
            string path = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.FileLocation;
            // A setting of "C:\Packing" becomes "C:/Packing/ADEIN.0".
            path = path.Replace("\\", "/");
            path = path + "/ADEIN.0";

            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        private void ediFileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            // The prefix test ignores case: "ADEIN.0" and "adein.12" pass, while "orders.txt" is
            // skipped without logging.
            if (!e.Name.ToLower().StartsWith("adein."))
            {
                return;
            }

            // The file stays in the folder, and the watcher only reports creations, so it is not
            // picked up again unless it is created anew.
            if (this.sysproWorkstationWindow.IsTransactionInProgress)
            {
                LogHelper.LogMessage("File=" + e.FullPath + " can't be processed because transaction is in progress", source: "ediFileSystemWatcher_Created");
                return;
            }

            this.sysproWorkstationWindow.EnabledDisabledControls(false);

            string ediFileName = e.FullPath;
            // Invoke blocks the watcher thread until the UI work is done, so the message boxes and
            // control updates below run on the UI thread.
            Application.Current.Dispatcher.Invoke(delegate
                {
                    this.sysproWorkstationWindow.GainFocus();
                    if (!ProcessEdiFile(ediFileName))
                    {
                        // Failure re-enables what EnabledDisabledControls(false) turned off above.
                        this.sysproWorkstationWindow.ResetControls();
                        return;
                    }
                    this.sysproWorkstationWindow.txtOrderNumber.Text = this.shipRequest.ParentOrder.OrderId;
                   
                    this.sysproWorkstationWindow.Focus();
                    this.sysproWorkstationWindow.Ship(this.shipRequest);
                }
            );
        }

        internal bool ProcessEdiFile(string ediFileName)
        {
            string packagingType = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType;

            // Any packaging type other than EDI returns false with no message, and the caller then
            // resets the window.
            if (packagingType != Common.Enums.PackagingOptionType.EDI.ToString())
            {
                return false;
            }

            bool isUseCadacusFileWeight = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.IsUseCadacusFileWeight;

            this.shipRequest = new ShipRequest();
            this.shipRequest.InitializeObjects();

            if (!File.Exists(ediFileName))
            {
                EvlaViaMessageBox.Show("EDI file not found.", "Error in EDI File", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            LogHelper.LogMessage("Processing EDI file: " + ediFileName, source: "ProcessEdiFile");

            FileHelper.WaitForFileToBeAccessable(ediFileName);

            CadacusDetail cadacusDetail = CadacusReader.GetCadacusDetail(ediFileName);

            if (cadacusDetail.Orders.Count < 1)
            {
                EvlaViaMessageBox.Show("Order Number not found from ini file.", "Error in EDI File", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            OrderManager orderManager = new OrderManager();
            // The first order added becomes the parent. A single unknown id aborts the whole file,
            // and the file stays on disk because deletion is the last step.
            foreach(string orderId in cadacusDetail.Orders)
            { 
                Order order = orderManager.GetOrderByOrderId(orderId);
                if (!orderManager.IsOrderLoaded)
                {
                    EvlaViaMessageBox.Show("Order not found.", "Error in EDI File", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

                order.IsParent = this.shipRequest.Orders.Count == 0;
                this.shipRequest.Orders.Add(order);
            }

            foreach (string parcelMasString in cadacusDetail.PackageWeights)
            {
                double parcelMass = 0;
                // Unparsable weights are skipped: "2.5", "abc", "4" give two parcels.
                if (!double.TryParse(parcelMasString, out parcelMass))
                {
                    continue;
                }

                Parcel parcel = new Parcel();
                // With the file-weight option off, the parcel count still follows the file, but
                // each weight is 1.
                parcel.ParActualWeight = isUseCadacusFileWeight ? parcelMass : 1;

                this.shipRequest.Parcels.Add(parcel);
            }

            // The file is deleted only after every order has loaded.
            File.Delete(ediFileName);

            this.shipRequest.IsEdiShipment = true;
            return true;
        }
    }
}
