/*
 * Hosts a WCF service on a named pipe and answers each incoming shipment request through a duplex
 * callback. StartService opens a host for the concrete subclass type on the configured address,
 * and StopService closes it. Subclasses supply GetResponse. SendShipmentDetails adds the shared
 * busy check, acknowledges the caller, and passes accepted details to ShipmentDetailNotify.
 */
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Services;
using System;
using System.Configuration;
using System.ServiceModel;

namespace EvlaVia.Library.Services.PackingIntegration
{
    public abstract class PackingNamePipeService
    {
        /// <summary>
        /// The pipe name comes from the NamePipeAddress app setting and is read when each instance
        /// is constructed. A net.pipe endpoint on localhost is reachable only from the same
        /// machine.
        /// </summary>
        protected string address = $"net.pipe://localhost/{ConfigurationManager.AppSettings["NamePipeAddress"]}";

        private ServiceHost serviceHost;
        /// <summary>
        /// This flag is static, so every instance and subclass shares one busy flag. This class
        /// only reads it.
        /// </summary>
        public static bool IsInProcess { get; set; }

        public abstract EvlaViaPackingServiceResponse GetResponse(string shipmentDetails);

        public virtual void SendShipmentDetails(string shipmentDetails)
        {
            var response = GetResponse(shipmentDetails);
            // The busy state overrides whatever GetResponse produced, so the caller gets an error
            // even when GetResponse succeeded.
            if (IsInProcess)
            {
                response.IsError = true;
                response.Error = "A transaction is already in process.";
            }

            // OperationContext.Current is set only while a WCF operation is running. This method
            // must therefore run as a service call on a duplex contract, not be called directly.
            var clientChannel = OperationContext.Current.GetCallbackChannel<IEvlaViaPackingCallbackService>();
            clientChannel.GetShipmentDetailsAcknowledgement(response);

            // Only accepted requests are published. An error from GetResponse or from the busy
            // check stops here, after the acknowledgement has been sent.
            if (!response.IsError)
            {
                ShipmentDetailNotify.Instance.ShipmentDetails = shipmentDetails;
            }
        }

        protected EvlaViaPackingServiceResponse ReturnErrorResponse(string message)
        {
            var response = new EvlaViaPackingServiceResponse();
            response.IsError = true;
            response.Error = message;
            return response;
        }

        public void StartService()
        {
            try
            {
                // With ServiceHost(Type), WCF creates its own instances of the concrete subclass,
                // so this object's instance fields are not the ones serving calls.
                serviceHost = new ServiceHost(this.GetType());
                var binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
                serviceHost.AddServiceEndpoint(typeof(IEvlaViaPackingService), binding, address);
                serviceHost.Open();
            }
            catch (Exception ex)
            {
                // Failures are only logged, so a caller cannot tell from StartService whether the
                // pipe is listening.
                LogHelper.LogMessage(ex.ToString(), "", "StartService");
            }
        }

        public void StopService()
        {
            if (serviceHost != null)
            {
                // Close is called only on an open host. A host that never opened, or that has
                // faulted, is left alone.
                if (serviceHost.State == CommunicationState.Opened)
                {
                    serviceHost.Close();
                }
            }
        }
    }
}
