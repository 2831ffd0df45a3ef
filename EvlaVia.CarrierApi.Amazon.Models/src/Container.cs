/*
 * Describes one shipping container for a label request: an identifier, a type, its packed items,
 * weight and dimensions. Weight and dimension values are held as strings with a separate unit
 * field, so the caller must format the numbers.
 */
using System.Collections.Generic;
using EvlaVia.CarrierApi.Amazon.Models;

namespace EvlaVia.CarrierApi.Amazon.Models
{
    public class Container
    {
        public string containerIdentifier { get; set; }
        /// <summary>
        /// Null until assigned, because unlike the request lists elsewhere it has no initializer.
        /// </summary>
        public List<PackedItem> packedItems { get; set; }
        public string containerType { get; set; }
        public Weight weight { get; set; }
        public Dimensions dimensions { get; set; }
    }
    public class PackedItem
    {
        public int itemSequenceNumber { get; set; }
        public int pieceNumber { get; set; }
        public PackedQuantity packedQuantity { get; set; }
    }
    public class PackedQuantity
    {
        public int amount { get; set; }
        public string unitOfMeasure { get; set; }
    }
    public class Weight
    {
        public string unitOfMeasure { get; set; }
        public string value { get; set; }
    }
    public class Dimensions
    {
        public string length { get; set; }
        public string width { get; set; }
        public string height { get; set; }
        public string unitOfMeasure { get; set; }
    }
}
