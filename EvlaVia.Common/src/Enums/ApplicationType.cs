/*
 * Two application types: EvlaViaCentral is 0 and EvlaViaDeliver is 1.
 */
namespace EvlaVia.Common.Enums
{
    public enum ApplicationType
    {
        EvlaViaCentral,
        EvlaViaDeliver
    }
}
