/*
 * Runs a TCP server on a background thread that serves one client at a time, reads a shipment id,
 * sends back a status text and then hands valid ids to the callback given to Start. Start creates
 * the listener and stores the callback only on its first call, but it starts a new accept thread
 * on every call. While IsInProcess is true, requests get a busy reply. After serving a client, the
 * loop restarts the listener if more than 30 minutes have passed since the last restart.
 */
using EvlaVia.Helpers;
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EvlaVia.Library.Services.PackingIntegration.RiteSCAN
{
    public class TcpListenerService
    {
        /// <summary>
        /// Holds only the latest accept thread, which is the one Stop aborts.
        /// </summary>
        private Thread thListener;

        public TcpListener listener { get; set; } = null;
        private Action<string,bool> BeginTransaction { get; set; } = null;
        /// <summary>
        /// This class only reads this flag; it is set elsewhere.
        /// </summary>
        public bool IsInProcess { get; set; }

        public void Start(Action<string, bool> actionBeginTransaction)
        {
            if (listener == null)
            {
                // If the setting is missing, port 1086 is used; a non-numeric setting makes
                // Convert throw here.
                var port = Convert.ToInt32(ConfigurationManager.AppSettings["TcpPort"] ?? "1086");

                listener = new TcpListener(IPAddress.Any, port);
                BeginTransaction = actionBeginTransaction;
            }
            thListener = new Thread(() =>
            {
                AcceptTcpClients();
            });
            thListener.IsBackground = true;
            // The apartment state must be set before the thread starts.
            thListener.SetApartmentState(ApartmentState.STA);
            thListener.Start();
        }

        public void Stop()
        {
            try
            {
                // Stopping the listener makes a blocked AcceptTcpClient throw, which ends the
                // accept loop.
                listener?.Stop();
                thListener?.Abort();
                LogHelper.LogMessage("TcpListener has been stopped.","","Stop");
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Following exception has been generated to stop the TcpListener." + Environment.NewLine + ex.ToString(), "", "Stop");
            }
        }

        private void AcceptTcpClients()
        {
            try
            {
                listener.Start();
                LogHelper.LogMessage("TcpListener has been started.", "", "AcceptTcpClients");
                DateTime lastRestart = DateTime.Now;
                while (true)
                {
                    // Connections are served one after another on this thread, so a new client
                    // waits until the current one is fully processed, including the callback.
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        ProcessClientRequest(client);
                        client.Close();
                    }
                    DateTime currentTime = DateTime.Now;
                    var timeDiff = currentTime - lastRestart;
                    // The check runs only after a client is handled. For example, with the last
                    // restart at 10:00 and a client at 10:31, the restart happens after that
                    // client is served.
                    if(timeDiff.TotalMinutes > 30)
                    {
                        listener?.Stop();
                        listener.Start();
                        lastRestart = DateTime.Now;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including the one caused by Stop, ends the loop for good.
                LogHelper.LogMessage("Following exception has been generated while listening TcpClient connections." + Environment.NewLine + ex.ToString(), "", "AcceptTcpClients");
            }
        }

        private void ProcessClientRequest(TcpClient client)
        {
            try
            {
                int shipId = 0;
                string response = "Transation has been started.";
                using (NetworkStream stream = client.GetStream())
                {
                    if (IsInProcess)
                    {
                        response = "A transaction is already in progress.";
                    }
                    else if (stream.CanRead)
                    {
                        // A single Read is used, so the id must arrive in one segment; a split
                        // message is parsed as only its first part.
                        byte[] buffer = new byte[client.ReceiveBufferSize];
                        int bytesRead = stream.Read(buffer, 0, buffer.Length);
                        if (bytesRead == 0)
                        {
                            // The client closed without sending anything, so there is no reply and
                            // no callback.
                            return;
                        }
                        string clientMessage = Encoding.ASCII.GetString(buffer, 0, bytesRead);
                        // "1234\r\n" parses, because surrounding whitespace is allowed. A failed
                        // parse leaves 0, and "-3" stays negative, so neither passes the later
                        // shipId > 0 check.
                        if (!int.TryParse(clientMessage, out shipId) || shipId <= 0)
                        {
                            response = "Invalid Shipment Id";
                        }
                    }
                    else
                    {
                        response = "Cannot read shipment Id";
                    }
                    LogHelper.LogMessage("EvlaVia Response to RiteScan: " + response, "", "ProcessClientRequest");
                    // The reply is written before the callback runs, so the client is not kept
                    // waiting on the transaction.
                    byte[] responseBytes = Encoding.ASCII.GetBytes(response);
                    stream.Write(responseBytes, 0, responseBytes.Length);
                    stream.Close();
                }
                LogHelper.LogMessage($"ShipmentId received from RiteScan: {shipId}", "", "ProcessClientRequest");
                if (shipId > 0)
                {
                    // This runs on the listener thread, and the accept loop is blocked until it
                    // returns.
                    BeginTransaction.Invoke(shipId.ToString(), false);
                }
            }
            catch (SocketException ex)
            {
                // Socket errors are logged only; the loop moves on to the next client.
                if (ex.SocketErrorCode == SocketError.ConnectionReset)
                {
                    LogHelper.LogMessage("Connection reset by remote host: " + ex.Message, "", "ProcessClientRequest");
                }
                else
                {
                    LogHelper.LogMessage("SocketException: " + ex.Message, "", "ProcessClientRequest");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Following exception has been generated while processing TcpClient." + Environment.NewLine + ex.ToString() , "", "ProcessClientRequest");
            }
        }
    }
}
