/*
 * Chooses negotiated or published rates; Negotiated is the zero default.
 */
namespace EvlaVia.CarrierApi.Common.Enums {
    public enum RateType {
        Negotiated,
        Published
    }
}
