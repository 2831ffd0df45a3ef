/*
 * Lists label rotations; NONE is last, so it is not the zero default.
 */
namespace EvlaVia.CarrierApi.Common.Enums.Fedex {
    public enum LabelRotation {
        LEFT,
        RIGHT,
        UPSIDE_DOWN,
        NONE
    }
}
