/*
 * Fills the first package row of the rate-shopping window from dimension files dropped into a
 * configured folder. On construction it reads the folder from the "ExpressCubeFilePath" resource
 * mapping and, if one is set, watches it for .txt files. Creation and change events share one
 * handler. That handler ignores events that come less than a second after the last handled one and
 * runs the work on the window's dispatcher. The file is read as comma-separated lines, the last
 * usable line supplies length, width, height and weight, and closing the window disposes the
 * watcher.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.EvlaViaDB;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.CarrierApi.Models;
using EvlaVia.UI.Windows.Workstation;
using System.Collections.Generic;
using System.Linq;
using System;
using EvlaVia.Helpers;
using System.IO;
using System.Windows.Threading;
using System.IO.Ports;
using System.ComponentModel;
using System.Windows;

namespace EvlaVia.UI.Windows.RateShop
{
    internal class ExpressCubeRateShoppingWorkStationWindow : RateShoppingWorkStationWindow
    {
        /// <summary>
        /// Time of the last handled watcher event; it starts at DateTime.MinValue, so the first
        /// event always passes the one-second check.
        /// </summary>
        private DateTime fsLastRaised;
        /// <summary>
        /// Stays null when no folder is configured, which OnClosing checks before disposing it.
        /// </summary>
        private FileSystemWatcher fileSystemWatcher;

        public ExpressCubeRateShoppingWorkStationWindow(ShipRequest _shipRequest, string orderNumber, List<ServiceModel> excludeServices) : base(_shipRequest, orderNumber, excludeServices)
        {
            StartFileWatcher();
        }

        private void StartFileWatcher()
        {
            EvlaViaResourceRepository repository = new EvlaViaResourceRepository();
            EvlaViaResourceMapping resourceMapping = repository.GetResourceMappingByConfigFieldName("ExpressCubeFilePath");
            var filePath = "";
            if (resourceMapping != null)
            {
                filePath = resourceMapping.ResourceValue;
            }
            // Covers both a missing mapping and an empty value; without a path no watcher is
            // created and the window runs without file input.
            if (string.IsNullOrEmpty(filePath))
            {
                LogHelper.LogMessage("File Watcher is not started, no path is configured.", "", "StartFileWatcher");
                return;
            }
            fileSystemWatcher = new FileSystemWatcher();
            fileSystemWatcher.Path = filePath;
            fileSystemWatcher.Filter = "*.txt";
            fileSystemWatcher.EnableRaisingEvents = true;
            fileSystemWatcher.Created += FileSystemWatcher_Created;
            // Changed goes to the same handler as Created because one write can raise both, and
            // the handler's one-second check keeps that to one read.
            fileSystemWatcher.Changed += FileSystemWatcher_Created;
            LogHelper.LogMessage("File Watcher is started.", "", "StartFileWatcher");
        }

        private void FileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            // Drops events within 1000 ms of the last handled one, e.g. a Created at 0 ms and a
            // Changed at 40 ms give one read; the timestamp is set before the read, so events
            // raised during it are dropped too.
            if ((DateTime.Now.Subtract(fsLastRaised).TotalMilliseconds > 1000))
            {
                fsLastRaised = DateTime.Now;
                // Watcher events arrive on a worker thread, so this 100 ms pause before the file
                // is read does not block the UI.
                System.Threading.Thread.Sleep(100);
                // Invoke runs the parse on the UI thread, where the bound package model must be
                // updated; the watcher thread waits until it finishes.
                this.Dispatcher.Invoke(() =>
                {
                    ProcessExpressCubeFile(e.FullPath);
                });

            }
        }

        private void ProcessExpressCubeFile(string filePath)
        {
            // Only files whose full path contains "LOG-" are read; other .txt files in the folder
            // are ignored.
            if (!filePath.Contains("LOG-"))
            {
                return;
            }

            LogHelper.LogMessage("New Change is detected in file:" + filePath, "", "ProcessExpressCubeFile");

            List<RateShopPackageModel> packages = new List<RateShopPackageModel>();
            StreamReader reader;
            try
            {
                // FileShare.ReadWrite lets the file open while another process still has it open
                // for writing; an IOException here is logged and the event is dropped.
                reader = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            }
            catch (IOException ex)
            {
                LogHelper.LogMessage("File could not be opened: " + ex.Message, "", "ProcessExpressCubeFile");
                return;
            }
            string record = "";
            while ((record = reader.ReadLine()) != null)
            {
                string[] parms = record.Split(',');
                // Lines with fewer than seven fields are skipped; fields 3 to 6 are length, width,
                // height and weight, e.g. "a,b,c,10.2,8,4.1,3.5" gives length 10.2, width 8,
                // height 4.1, weight 3.5.
                if (parms.Length > 6)
                {
                    RateShopPackageModel newBoxDimension = new RateShopPackageModel();
                    newBoxDimension.Length = parms[3];
                    newBoxDimension.Width = parms[4];
                    newBoxDimension.Height = parms[5];
                    newBoxDimension.Weight = parms[6];
                    packages.Add(newBoxDimension);
                }
            }
            reader.Close();

            // Only the last valid line is used; earlier lines are read and discarded.
            var boxDimension = packages.LastOrDefault();
            if (boxDimension != null && model.RateShopPackageCollection != null)
            {
                int enabledRowCount = model.RateShopPackageCollection.Count(p => p.IsInputControlEnabled);
                // At least one row must accept input, but the values always go into row 0.
                if (enabledRowCount > 0)
                {
                    // Row 0 is cleared first, so a field that fails to parse ends up blank rather
                    // than keeping its old value.
                    model.RateShopPackageCollection[0].Weight = "";
                    model.RateShopPackageCollection[0].Length = "";
                    model.RateShopPackageCollection[0].Width = "";
                    model.RateShopPackageCollection[0].Height = "";
                    if (decimal.TryParse(boxDimension.Weight, out decimal itemDecimal))
                    {
                        model.RateShopPackageCollection[0].Weight = itemDecimal.ToString();
                    }
                    if (decimal.TryParse(boxDimension.Length, out itemDecimal))
                    {
                        // Dimensions are rounded up to whole units while weight keeps its
                        // decimals; for the sample line, length 10.2 becomes 11, width stays 8 and
                        // height 4.1 becomes 5.
                        model.RateShopPackageCollection[0].Length = Math.Ceiling(itemDecimal).ToString();
                    }
                    if (decimal.TryParse(boxDimension.Width, out itemDecimal))
                    {
                        model.RateShopPackageCollection[0].Width = Math.Ceiling(itemDecimal).ToString();
                    }
                    if (decimal.TryParse(boxDimension.Height, out itemDecimal))
                    {
                        model.RateShopPackageCollection[0].Height = Math.Ceiling(itemDecimal).ToString();
                    }
                    // Marks the row as filled before CalculateTotal is called with the new values.
                    model.RateShopPackageCollection[0].IsEmptyRow = false;
                    CalculateTotal();
                }
            }

        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (fileSystemWatcher != null)
            {
                // Stops further file events once the window closes.
                fileSystemWatcher.Dispose();
            }
            base.OnClosing(e);
        }
    }
}
