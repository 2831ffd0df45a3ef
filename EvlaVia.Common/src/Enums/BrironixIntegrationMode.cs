/*
 * Five integration modes valued 0 to 4, with Functions as the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum BrironixIntegrationMode
    {
        Functions,
        WebService,
        SQL,
        FileTransfer,
        PackStation
    }
}
