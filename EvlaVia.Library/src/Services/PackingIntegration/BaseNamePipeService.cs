/*
 * Hosts a service on a local named pipe and answers each shipment-details call through the
 * caller's duplex callback channel. A subclass supplies GetResponse, which checks the payload.
 * SendShipmentDetails marks that response as an error while the static IsInProcess flag is set,
 * then sends it back on the callback. When there is no error, it passes the raw payload to the
 * shared ShipmentDetailNotify instance. StartService must succeed before clients can connect, and
 * StopService closes the host only from the Opened state.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using EvlaVia.Helpers;
using EvlaVia.Services;

namespace EvlaVia.Library.Services.PackingIntegration
{
    public abstract class BaseNamePipeService
    {
        #region Member Variables
        protected string address = "net.pipe://localhost/" + ConfigurationManager.AppSettings["NamePipeAddress"];

        private ServiceHost serviceHost;
        #endregion

        public abstract EvlaViaPackingServiceResponse GetResponse(string shipmentDetails);

        /// <summary>
        /// Static, so one flag is shared by every subclass and every instance in the process.
        /// </summary>
        public static bool IsInProcess { get; set; }

        public virtual void SendShipmentDetails(string shipmentDetails)
        {
            // GetResponse runs before the in-process check, so the payload is still checked and
            // its Result is kept even when the flag then turns the response into an error.
            EvlaViaPackingServiceResponse response = GetResponse(shipmentDetails);

            if (IsInProcess)
            {
                response.IsError = true;
                response.Error = "A transaction is already in process.";
            }

            OperationContext context = OperationContext.Current;
            // This only works inside a service operation, because OperationContext.Current is null
            // elsewhere; the client must expose IEvlaViaPackingCallbackService.
            var callback = context.GetCallbackChannel<IEvlaViaPackingCallbackService>();
            callback.GetShipmentDetailsAcknowledgement(response);

            // Notify subscibers
            if (!response.IsError) ShipmentDetailNotify.Instance.ShipmentDetails = shipmentDetails;
        }

        protected EvlaViaPackingServiceResponse ReturnErrorResponse(string message)
        {
            EvlaViaPackingServiceResponse response = new EvlaViaPackingServiceResponse();
            response.IsError = true;
            response.Error = message;

            return response;
        }

        public bool StartService()
        {
            try
            {
                // The runtime subclass type is passed, so the host builds instances according to
                // that subclass's ServiceBehavior. No base addresses are given because the
                // endpoint address is absolute.
                serviceHost = new ServiceHost(GetType(), new Uri[] { });

                NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);

                serviceHost.AddServiceEndpoint(typeof(IEvlaViaPackingService), binding, address);
                serviceHost.Open();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(),"", "StartService");
                // The failed host is aborted and the field cleared, so a later StopService sees
                // null and returns; the caller learns of the failure only from the false result.
                serviceHost?.Abort();
                serviceHost = null;
                return false;
            }
            return true;
        }

        public void StopService()
        {
            if (serviceHost == null) return;
            // A host in any state other than Opened is left as it is, and the field keeps its
            // reference.
            if (serviceHost.State == CommunicationState.Opened) serviceHost.Close();
        }
    }
}
