/*
 * The PurolatorC tracking client's type. The formula compilers add this assembly to a formula's
 * references through it, so formulas can use the PurolatorC API.
 */
namespace EvlaVia.CarrierApi.PurolatorC
{
    public static class PurolatorTrack
    {
    }
}
