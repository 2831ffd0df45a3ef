/*
 * An empty Prinetra general-setup section; it declares no settings.
 */
namespace EvlaVia.Configuration.ERP.Prinetra.OrderOptions.GeneralSetup
{
    public class GeneralSetupConfig
    {

    }
}
