using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EvlaVia.Library.Services.PackingIntegration.RiteSCAN;
using Xunit;

namespace EvlaVia.Tests.Library
{
    public class RiteScanServiceTests
    {
        /// <summary>
        /// Runs the listener in an app domain whose config file names the TCP port, as the program's
        /// app.config does, sends one message as RiteSCAN would and returns the answer and the
        /// shipment id the transaction was started with.
        /// </summary>
        public class Runner : MarshalByRefObject
        {
            public string[] Send(string message)
            {
                string started = null;
                var received = new ManualResetEvent(false);
                var service = new RiteScanService();
                service.Start((shipmentId, isAuto) => { started = shipmentId; received.Set(); });
                int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["TcpPort"]);
                string answer;
                try
                {
                    using (var client = Connect(port))
                    using (NetworkStream stream = client.GetStream())
                    {
                        byte[] request = Encoding.ASCII.GetBytes(message);
                        stream.Write(request, 0, request.Length);
                        var buffer = new byte[256];
                        answer = Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
                    }
                    received.WaitOne(TimeSpan.FromSeconds(2));
                }
                finally
                {
                    service.listener.Stop();
                }
                return new[] { answer, started };
            }

            private static TcpClient Connect(int port)
            {
                for (int attempt = 0; ; attempt++)
                {
                    try
                    {
                        return new TcpClient("127.0.0.1", port);
                    }
                    catch (SocketException) when (attempt < 50)
                    {
                        Thread.Sleep(100);
                    }
                }
            }
        }

        private static string[] Send(string message)
        {
            // The program's own port (app.config TcpPort), below the range that the stand-ins' free ports are taken from.
            int port = 1086;

            string configFile = Path.Combine(Path.GetTempPath(), $"ritescan-{Guid.NewGuid():N}.config");
            File.WriteAllText(configFile, $"<?xml version=\"1.0\"?><configuration><appSettings><add key=\"TcpPort\" value=\"{port}\"/></appSettings></configuration>");
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile };
            AppDomain domain;
            lock (Carriers.CarrierTestData.DomainCreation) domain = AppDomain.CreateDomain("RiteScan", null, setup);
            try
            {
                var runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
                return runner.Send(message);
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(configFile);
            }
        }

        [Fact]
        public void ShipmentIdFromRiteScanStartsTheTransaction()
        {
            string[] result = Send("4711");

            Assert.Equal("Transation has been started.", result[0]);
            Assert.Equal("4711", result[1]);
        }

        [Fact]
        public void NonNumericMessageIsRefusedAndStartsNothing()
        {
            string[] result = Send("ORDER-1");

            Assert.Equal("Invalid Shipment Id", result[0]);
            Assert.Null(result[1]);
        }
    }
}
