/*
 * Exposes the generic carrier's international document settings, created along with the config.
 */
using EvlaVia.Configuration.Carrier.Generic.International;

namespace EvlaVia.Configuration.Carrier.Generic
{
	public class GenericConfig
	{
		public GenericInternationalConfig International { get; set; } = new GenericInternationalConfig();
	}
}
