namespace EvlaVia.Configuration.ERP.Brironix
{
    public partial class BrironixConfig
    {
        public override string GetADONetConnectionString()
        {
            return Config.ERP.GetADONetConnectionString(Config.ERP.ConnectionId);
        }

        public override string GetADONetConnectionStringById(long connectionId)
        {
            return Config.ERP.GetADONetConnectionString(connectionId);
        }
    }
}
