/*
 * Seven database providers numbered explicitly 1 to 7; the default value 0 names none.
 */
namespace EvlaVia.Common.Enums
{
    public enum ERPDataSourceProvider
    {
        SqlServer = 1,
        Oracle    = 2,
        MySql     = 3,
        PostgreSql = 4,
        Odbc      = 5,
        OleDb     = 6,
        Sqlite    = 7
    }
}
