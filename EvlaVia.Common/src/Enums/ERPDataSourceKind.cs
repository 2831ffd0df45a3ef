/*
 * Three source kinds numbered explicitly 1 to 3, so the default value 0 names none.
 */
namespace EvlaVia.Common.Enums
{
    public enum ERPDataSourceKind
    {
        Database = 1,
        Api      = 2,
        File     = 3
    }
}
