/*
 * COD amount and declared liability, both untyped and nullable.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class PackageInfo
    {
        public object? CODAmount { get; set; }

        public object? DeclaredLiability { get; set; }
    }
}
