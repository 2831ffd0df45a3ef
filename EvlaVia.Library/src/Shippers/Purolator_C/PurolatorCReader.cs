/*
 * Declares an internal class whose only member is an empty parameterless constructor.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Cache;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Shippers.Purolator_C
{
    internal class PurolatorCReader
    {
        public PurolatorCReader()
        {
        }
    }

}
