/*
 * Reports shipment results back to the Acclaim ERP by writing one pipe-delimited text file per
 * order, uploading each file by FTP and running an import command for each over Telnet.
 * ReportResults stores the request, result and dispatcher in fields that the later steps read.
 * DoReportResults then runs the steps in order: write files, show a wait window on the
 * dispatcher's thread, upload, import, close the window. lstAixFiles carries the written paths
 * from the writing step into both the upload and the import. Upload and import log their
 * exceptions before rethrowing, and ReportResults passes every exception on to its caller.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Telnet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using EvlaVia.Configuration;
using EvlaVia.Expressions;
using EvlaVia.WPF.UserControls.Windows;
using System.Net;
using System.Windows.Threading;
using System.Security.AccessControl;

namespace EvlaVia.Acclaim.Library.Results
{
    public class AcclaimResultsReporter
    {
        private ShipResult shipResult;
        private ShipRequest shipRequest;
        private dynamic waitWindow;
        private Dispatcher dispatcher;
        /// <summary>
        /// Paths of the written files. Entries are only ever added, so a reused instance also
        /// uploads and imports the files from its earlier calls.
        /// </summary>
        private List<string> lstAixFiles = new List<string>();
        /// <summary>
        /// A local folder under the application base directory, e.g. C:\App\AIX\ when the base is
        /// C:\App\.
        /// </summary>
        private string aixDirPath = AppDomain.CurrentDomain.BaseDirectory + @"AIX\";
        public void ReportResults(ShipRequest shipRequest, ShipResult shipResult, Dispatcher dispatcher)
        {
            this.shipResult = shipResult;
            this.shipRequest = shipRequest;
            this.dispatcher = dispatcher;

            try
            {
                DoReportResults();
            }
            catch(Exception ex) 
            { 
                throw ex; 
            }

        }

        private void DoReportResults()
        {
            LogHelper.LogMessage("--------------------------------- Reporting Results to Acclaim started ------------------------");
            // Wait blocks until every file is written, so lstAixFiles is complete before the
            // upload starts.
            WriteAixFilesAsync().Wait();
            // The wait window is a UI object, so it is created, shown and later closed through the
            // dispatcher; Invoke blocks this thread until each action finishes.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
            {
                this.waitWindow = new WaitWindow();
                this.waitWindow.Title = "Updating order at Acclaim Server...";
                this.waitWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                this.waitWindow.Show();
            }));

            ExportAixFiles();
            RunAixImportCommands();
            
            // If the upload or the import throws, this close is skipped and the exception leaves
            // with the window still open.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
            {
                 this.waitWindow.Close();
            }));


            LogHelper.LogMessage("--------------------------------- Reporting Results to Acclaim ended ------------------------");
        }

        private async Task WriteAixFilesAsync()
        {
            LogHelper.LogMessage("Start writing a AIX file to export with Acclaim ERP");
            if (!Directory.Exists(aixDirPath))
            {
                Directory.CreateDirectory(aixDirPath);
            }

            foreach(Order order in this.shipRequest.Orders)
            {
                string aixContent = "";
                // File names come from the order id, e.g. order 12345-2 writes AIX\12345-2.txt.
                // FileMode.Create truncates any existing file, so the seek to the end lands at
                // position 0.
                string aixFilePath = aixDirPath + order.OrderId + ".txt";
                // An id with no dash yields empty content, yet the file is still written and added
                // to the list.
                aixContent = PrepareFileContent(order);
                using (FileStream fStream = new FileStream(aixFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    using (StreamWriter sWriter = new StreamWriter(fStream))
                    {
                        fStream.Seek(0, SeekOrigin.End);
                        await sWriter.WriteLineAsync(aixContent);
                        sWriter.Close();
                    }
                    fStream.Close();
                }
                lstAixFiles.Add(aixFilePath);
            }
            
        }
        private string PrepareFileContent(Order order)
        {
            string orderHeaderContent = "";
            string orderHeaderContent2 = "";
            // Only the first two dash-separated parts are used: 12345-2-A gives order 12345 and
            // shipment 2.
            string[] arrayOrderId = order.OrderId.Split(new char[] { '-' });

            if (arrayOrderId.Length < 2)
            {
                LogHelper.LogMessage("Order Id does not have shipment number: " + order.OrderId);
                return string.Empty;
            }

            string orderNo = arrayOrderId[0];
            string shipmentNo = arrayOrderId[1];
            string statusFlag = "N";
            // Two decimal places, e.g. 12.5 becomes 12.50.
            string freightCharge = order.ErpFreightCharge.ToString("0.00");
            // Each value comes from a configured formula evaluated against the current request and
            // result.
            bool isPostShipmentIf = FormulaHelper.GetBooleanResult(Config.ERP.Acclaim.OrderOptions.OrderProcessing.PostShipmentProcessing.ShipmentConfirmationIf, this.shipRequest, this.shipResult);
            string shippingInstruction1 = FormulaHelper.GetStringResult(Config.ERP.Acclaim.OrderOptions.OrderProcessing.PostShipmentProcessing.ShippingInstruction1, this.shipRequest, this.shipResult);
            string shippingInstruction2 = FormulaHelper.GetStringResult(Config.ERP.Acclaim.OrderOptions.OrderProcessing.PostShipmentProcessing.ShippingInstruction2, this.shipRequest, this.shipResult);
            string notepad1DisplayArea = FormulaHelper.GetStringResult(Config.ERP.Acclaim.OrderOptions.OrderProcessing.NotepadProcessing.Notepad1DisplayArea, this.shipRequest, this.shipResult);
            string notepad1Topic = FormulaHelper.GetStringResult(Config.ERP.Acclaim.OrderOptions.OrderProcessing.NotepadProcessing.Notepad1Topic, this.shipRequest, this.shipResult);
            string notepad1Text = FormulaHelper.GetStringResult(Config.ERP.Acclaim.OrderOptions.OrderProcessing.NotepadProcessing.Notepad1Text, this.shipRequest, this.shipResult);

            if (isPostShipmentIf)
            {
                statusFlag = "Y";
            }

            // Instruction 1, instruction 2 and the notepad topic are cut to 30 characters; the
            // display area and the notepad text are written at full length.
            if (shippingInstruction1.Length > 30)
            {
                shippingInstruction1 = shippingInstruction1.Substring(0, 30);
            }

            if(shippingInstruction2.Length > 30)
            {
                shippingInstruction2 = shippingInstruction2.Substring(0, 30);
            }
            if(notepad1Topic.Length > 30)
            {
                notepad1Topic = notepad1Topic.Substring(0, 30);
            }

            // Each file holds two records keyed by order and shipment. Type 1 holds the status
            // flag, freight and both instructions, e.g. 12345|2|1|Y|12.50|A|B, and type 2 holds
            // the display area, topic and text.
            orderHeaderContent = orderNo + '|' + shipmentNo + '|' + '1' + '|' + statusFlag + '|' + freightCharge + '|' + shippingInstruction1 + '|' + shippingInstruction2;
            orderHeaderContent2 = orderNo + '|' + shipmentNo + '|' + '2' + '|' + notepad1DisplayArea + '|' + notepad1Topic + '|' + notepad1Text;

            return orderHeaderContent + Environment.NewLine + orderHeaderContent2;
        }
        private void ExportAixFiles()
        {
            try
            {
                LogHelper.LogMessage("Start FTP upload of AIX file(s) to Acclaim server");
                string ftpServer = Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixServer;
                string ftpUsername = Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixUserName;
                string ftpPassword = Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixPassword;
                
                // A missing server, user name or password stops the upload before any file is
                // sent.
                if (string.IsNullOrEmpty(ftpServer) || string.IsNullOrEmpty(ftpUsername) || string.IsNullOrEmpty(ftpPassword))
                {
                    LogHelper.LogMessage("Acclaim Server, Username or Password cannot be blank.");
                    throw new Exception("Acclaim Server, Username or Password cannot be blank.");
                }

                foreach(string aixFilePath in lstAixFiles)
                {
                    string[] arrayAixFileName = aixFilePath.Split(new char[] { '\\'});
                    string aixFileName = arrayAixFileName[arrayAixFileName.Length - 1];
                    using (WebClient client = new WebClient())
                    {
                        client.Credentials = new NetworkCredential(ftpUsername, ftpPassword);
                        client.UploadFile("ftp://" + ftpServer + "/" + aixFileName, "STOR", aixFilePath);

                    }
                }
                LogHelper.LogMessage("Uploading AIX file(s) finished");
            }
            catch(Exception ex)
            {
                LogHelper.LogMessage("Exception with ExportAixFiles: " + ex.Message + " \n" + ex.StackTrace);
                throw ex;
            }
        }
        private void RunAixImportCommands()
        {
            try
            {
                string username = Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixUserName;
                string password = Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixPassword;
                string server = Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixServer;
                string aixSystemNumber = Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixSystemNumber;
                string remoteAixfilesDirectory =  Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixFileDirectory;
                // The same credential check as the upload guards the Telnet session.
                if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
                {
                    LogHelper.LogMessage("Acclaim Server, Username or Password cannot be blank.");
                    throw new Exception("Acclaim Server, Username or Password cannot be blank.");
                }

                LogHelper.LogMessage("Start Telnet connection to Acclaim server.");
                string cmd1 = "export AUTOUSER=\"EVMETEC\"";
                string cmd2 = "export AUTORUNJOB=\"^hEVLAVIA\"";
                TelnetConnection tc = new TelnetConnection(server, 23);
                string s = tc.Login(username, password, 1000);
                // After trailing whitespace is trimmed, the login response must end in $ or >. An
                // empty response makes Substring fail at index -1, and that exception is logged
                // and rethrown below like any other.
                string s1 = s.TrimEnd();
                s1 = s.Substring(s1.Length - 1, 1);
                if (s1 != "$" && s1 != ">")
                {
                    LogHelper.LogMessage("Telnet Connection to Acclaim server is failed as it didn't find $ or > prompt in response.");
                    throw new Exception("Telnet Connection to Acclaim server is failed as it didn't find $ or > prompt in response.");
                }
                foreach(string aixFilePath in lstAixFiles)
                {
                    // Both exports are sent again before each import command, within the same
                    // session.
                    tc.WriteLine(cmd1);
                    tc.WriteLine(cmd2);
                    string[] arrayAixFilePath = aixFilePath.Split(new char[] { '\\' });
                    string aixFileName = arrayAixFilePath[arrayAixFilePath.Length - 1];
                    // The remote directory is joined to the file name with no separator, so it
                    // must end with one, e.g. /u/aix/ plus 12345-2.txt.
                    string cmd3 = "evmetec -s " + aixSystemNumber + " -a " + remoteAixfilesDirectory + aixFileName + " -r 'AUTO-LOGIN'";
                    tc.WriteLineAsync(cmd3);
                    // Each command and the text returned by Read are logged; the response is not
                    // checked for success.
                    string response = tc.Read();
                    LogHelper.LogMessage("Command: " + cmd3);
                    LogHelper.LogMessage("Response: " + response);
                }

                tc.Disconnect();
                LogHelper.LogMessage("Commands interaction done with Acclaim server.");
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Exception with Telnet Connection: " + ex.Message + " \n" + ex.StackTrace);
                throw ex;
            }

        }
    }
}
