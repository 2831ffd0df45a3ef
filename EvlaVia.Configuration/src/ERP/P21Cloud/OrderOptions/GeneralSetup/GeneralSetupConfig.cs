/*
 * An empty P21Cloud general-setup section; it declares no settings.
 */
namespace EvlaVia.Configuration.ERP.P21Cloud.OrderOptions.GeneralSetup
{
    public class GeneralSetupConfig
    {

    }
}
