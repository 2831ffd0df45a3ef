namespace EVMETEC.Transactions.Model.V2
{
  public class ServiceInfo
  {
    /// <summary>
    /// Name of the service to run.  Can be set in the web config, passed in, or hard-coded into the client.
    /// </summary>
    public string Name { get; set; }
  }
}
