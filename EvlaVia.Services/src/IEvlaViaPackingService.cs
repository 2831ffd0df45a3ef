using System.ServiceModel;

namespace EvlaVia.Services {

    #region Packing service

    [ServiceContract(CallbackContract = typeof(IEvlaViaPackingCallbackService), SessionMode = SessionMode.Required)]
    public interface IEvlaViaPackingService {

        /// <summary>
        /// Used to send shipment details
        /// </summary>
        /// <param name="shipmentDetails">Serialised shipment details</param>
        [OperationContract(IsOneWay = true)]
        void SendShipmentDetails(string shipmentDetails);
    }

    #endregion

    #region Callback service

    public interface IEvlaViaPackingCallbackService {

        /// <summary>
        /// Callback to indicate the outcome or result of a request
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetShipmentDetailsAcknowledgement(EvlaViaPackingServiceResponse response);
    }

    #endregion
}
