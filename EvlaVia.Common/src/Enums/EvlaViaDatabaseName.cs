/*
 * Three database names valued 0 to 2, with EvlaViaCentralDB as the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum EvlaViaDatabaseName
    {
        EvlaViaCentralDB,
        EvlaViaConnect,
        EvlaVia
    }
}
