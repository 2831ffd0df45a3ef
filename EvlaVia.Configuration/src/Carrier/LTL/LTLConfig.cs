/*
 * Exposes the freight carrier's international document settings, created along with the config.
 */
using EvlaVia.Configuration.Carrier.LTL.International;

namespace EvlaVia.Configuration.Carrier.LTL
{
    public class LTLConfig
	{
		public LTLInternationalConfig International { get; set; } = new LTLInternationalConfig();
	}
}
