/*
 * Selects Demo or Live; Demo is zero, so an unset Mode means Demo.
 */
namespace EvlaVia.CarrierApi.Common.Enums {
    public enum Mode {
        Demo,
        Live
    }
}
