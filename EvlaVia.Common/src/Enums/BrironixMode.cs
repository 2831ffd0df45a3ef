/*
 * Two modes: FileTransfer is 0 and NamedPipe is 1, the default being FileTransfer.
 */
namespace EvlaVia.Common.Enums
{
    public enum BrironixMode
    {
        FileTransfer,
        NamedPipe
    }
}
