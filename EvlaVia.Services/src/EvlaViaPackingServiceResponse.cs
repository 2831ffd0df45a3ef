/*
 * Holds the outcome that the packing callback's acknowledgement passes back to the client.
 */
namespace EvlaVia.Services {
    public class EvlaViaPackingServiceResponse {
        public bool IsError { get; set; }
        public string Error { get; set; }
        public string Result { get; set; }
    }
}
