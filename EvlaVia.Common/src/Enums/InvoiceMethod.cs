/*
 * Two invoice methods valued 0 and 1, with Offline as the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum InvoiceMethod
    {
        Offline,
        Apptivo
    } }
