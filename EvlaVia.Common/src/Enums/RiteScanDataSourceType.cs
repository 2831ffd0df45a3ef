/*
 * Three data source types valued 0 to 2, with SQLite as the default value.
 */
namespace EvlaVia.Common.Enums
{
    public enum RiteScanDataSourceType
    {
        SQLite,
        SQLServer,
        Brironix
    }
}
