/*
 * Receives shipment ids over TCP and starts a transaction for each valid id through the callback
 * passed to Start. Start builds the listener once and runs AcceptTcpClients on a background STA
 * thread; the port comes from the TcpPort app setting, or 1086 if it is missing. That thread
 * serves one client at a time. ProcessClientRequest reads one ASCII message, writes back a status
 * text and closes the stream, and only then calls the callback, so a slow callback delays the next
 * connection. Stop ends the loop by stopping the listener and aborting the thread.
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
    public class RiteScanService
    {
        /// <summary>
        /// Created only on the first Start call. Later calls reuse it and keep the first callback,
        /// ignoring their own argument.
        /// </summary>
        public TcpListener listener { get; set; } = null;
        /// <summary>
        /// RiteScanService listens to the tcp port number,
        /// RiteScan send sends the shipmentid on this port number
        /// We take it and start the transaction with this shipmentId
        /// </summary>
        private Action<string, bool> BeginTransaction { get; set; } = null;
        private Thread thListener;
        /// <summary>
        /// This class only reads the flag. While it is true, requests are answered as busy without
        /// being read, and no callback runs.
        /// </summary>
        public bool IsInProcess { get; set; }
        public void Start(Action<string, bool> actionBeginTransaction)
        {
            if (listener == null)
            {
                int port = Convert.ToInt32(ConfigurationManager.AppSettings["TcpPort"] ?? "1086");
                listener = new TcpListener(IPAddress.Any, port);
                BeginTransaction = actionBeginTransaction;
            }
            // Each Start call creates a new thread and overwrites this field, so Stop can abort
            // only the latest thread.
            thListener = new Thread(() => { AcceptTcpClients(); });
            thListener.IsBackground = true;
            thListener.SetApartmentState(ApartmentState.STA);

            thListener.Start();
        }

        public void Stop()
        {
            try
            {
                listener?.Stop();
                // Stopping the listener first makes a blocked AcceptTcpClient throw, which ends
                // the loop through its catch; the abort covers a thread that is still handling a
                // request.
                thListener?.Abort();
                LogHelper.LogMessage($"TcpListener has been stopped.", "", System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"Following exception has been generated to stop the TcpListener.{Environment.NewLine}{ex.ToString()}", "", System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Listens TCP connection, process the tcp client request.
        /// When more than thirty minutes have passed since the last reset,
        /// it stops and starts the listener after handling a client to reset it.
        /// </summary>
        private void AcceptTcpClients()
        {
            try
            {
                //Initialize our client container and start listening for TCPClients.
                listener.Start();
                LogHelper.LogMessage($"TcpListener has been started.", "", System.Reflection.MethodInfo.GetCurrentMethod().Name);
                //Accept clients until the client wants to shutdown.
                DateTime lastResetTime = DateTime.Now;
                // The loop has no exit condition. Any exception, including the one caused by Stop,
                // is logged and ends the thread, and nothing restarts it.
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        ProcessClientRequest(client);
                        client.Close();
                    }
                    DateTime currentTime = DateTime.Now;
                    // This is checked only after a client has been served, so an idle listener is
                    // never reset. If the first client arrives at minute 45, the listener restarts
                    // after handling it; a client at minute 20 leaves it running.
                    if ((currentTime - lastResetTime).TotalMinutes > 30)
                    {
                        listener?.Stop();
                        listener.Start();
                        lastResetTime = DateTime.Now;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"Following exception has been generated while listening TcpClient connections.{Environment.NewLine}{ex.ToString()}", "", System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Reads the request, gets the shipmentId and starts to process it.
        /// </summary>
        /// <param name="client"></param>
        private void ProcessClientRequest(TcpClient client)
        {
            try
            {
                // Stays 0 unless a positive number is parsed, and the callback below runs only for
                // a value above 0.
                int shipmentId = 0;
                string response = "Transation has been started.";
                using (NetworkStream stream = client.GetStream())
                {
                    if (IsInProcess)
                    {
                        response = "A transaction is already in progress.";
                    }
                    else if (stream.CanRead)
                    {
                        byte[] bytes = new byte[client.ReceiveBufferSize];
                        int iWriteBuffer = stream.Read(bytes, 0, bytes.Length);
                        // Zero bytes means the client closed its side, so the method returns
                        // without a reply, log entry or callback.
                        if (iWriteBuffer == 0)
                            return;
                        string request = Encoding.ASCII.GetString(bytes, 0, iWriteBuffer);
                        // TryParse accepts surrounding whitespace and a sign. For example, 123
                        // followed by a line break gives 123; -5 parses but fails the positive
                        // check; 12a fails and leaves shipmentId at 0.
                        if (!int.TryParse(request, out shipmentId) || shipmentId <= 0)
                        {
                            response = "Invalid Shipment Id";
                        }
                    }
                    else
                    {
                        response = "Cannot read shipment Id";
                    }

                    LogHelper.LogMessage($"EvlaVia Response to RiteScan: " + response, "", System.Reflection.MethodInfo.GetCurrentMethod().Name);
                    byte[] myWriteBuffer = Encoding.ASCII.GetBytes(response);
                    // The status is sent before the callback runs, so the client receives the
                    // started message even if the transaction later fails.
                    stream.Write(myWriteBuffer, 0, myWriteBuffer.Length);

                    stream.Close();

                }
                LogHelper.LogMessage($"ShipmentId received from RiteScan: {shipmentId}", "", System.Reflection.MethodInfo.GetCurrentMethod().Name);
                if (shipmentId > 0)
                {
                    // An exception thrown by the callback is caught by the handlers below, because
                    // the call sits inside this try.
                    BeginTransaction.Invoke(shipmentId.ToString(), false);
                }
            }
            catch (SocketException socketEx)
            {
                if (socketEx.SocketErrorCode == SocketError.ConnectionReset)
                {
                    LogHelper.LogMessage("Connection reset by remote host: " + socketEx.Message, "", System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
                else
                {
                    LogHelper.LogMessage("SocketException: " + socketEx.Message, "", System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"Following exception has been generated while processing TcpClient.{Environment.NewLine}{ex.ToString()}", "", System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }


    }
}
