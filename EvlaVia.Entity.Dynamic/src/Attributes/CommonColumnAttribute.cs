/*
 * A column marker that InsertUpdate checks before the caller's column attribute type.
 */
namespace EvlaVia.Entity.Dynamic.Attributes
{
    public class CommonColumnAttribute : ColumnAttribute
    {
    }
}
