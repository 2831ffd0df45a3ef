/*
 * Result of a full-load submission: the returned Load, untyped quotes, notes and error, and a
 * RatingComplete flag.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class FullLoadResponse
    {
        public Load? Load { get; set; }

        public object? Quotes { get; set; }

        public object? Notes { get; set; }

        public bool RatingComplete { get; set; }
        /// <summary>
        /// As an object, this may hold a string or a structured value depending on what the
        /// deserializer produced.
        /// </summary>
        public object? ErrorMessage { get; set; }
    }
}
