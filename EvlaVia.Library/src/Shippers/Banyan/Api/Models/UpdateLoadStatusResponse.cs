/*
 * Result of a status update: a Success flag, an untyped error and the load id as a string.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class UpdateLoadStatusResponse
    {
        public bool Success { get; set; }
        public object? Error { get; set; }
        public string? LoadID { get; set; }
    }
}
