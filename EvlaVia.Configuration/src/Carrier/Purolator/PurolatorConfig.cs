/*
 * Holds both Purolator configuration trees, built eagerly so neither starts null. In type
 * positions, such as after new, the names PurolatorU and PurolatorC resolve to the aliased
 * namespaces rather than the properties.
 */
using PurolatorU = EvlaVia.Configuration.Carrier.Purolator.PurolatorU;
using PurolatorC = EvlaVia.Configuration.Carrier.Purolator.PurolatorC;

namespace EvlaVia.Configuration.Carrier.Purolator
{
    public class PurolatorConfig
    {
        public PurolatorConfig()
        {
            PurolatorU = new PurolatorU.PurolatorUConfig();
            PurolatorC = new PurolatorC.PurolatorCConfig();
        }
        public PurolatorU.PurolatorUConfig PurolatorU { get; set; }
        
        public PurolatorC.PurolatorCConfig PurolatorC { get; set; }
    }
}
