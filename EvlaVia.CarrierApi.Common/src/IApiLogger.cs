/*
 * Takes carrier API log messages as plain strings through one method.
 */
namespace EvlaVia.CarrierApi.Common {
    public interface IApiLogger {
        void CarrierApiLogMessage(string message);
    }
}
