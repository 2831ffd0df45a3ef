namespace EVMETEC.UI.Service.Model.Interactive.V2
{
    public class BatchRequest
    {
    }

    public class BatchResult
    {
    }
}
