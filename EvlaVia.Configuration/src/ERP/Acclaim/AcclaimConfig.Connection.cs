namespace EvlaVia.Configuration.ERP.Acclaim
{
    public partial class AcclaimConfig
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
