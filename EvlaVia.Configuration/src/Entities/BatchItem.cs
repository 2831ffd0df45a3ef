using System;

namespace EvlaVia.Configuration.Entities
{
    [Serializable]
    public class BatchItem
    {
        public int Id { get; set; }
        public int Quantity { get; set; }
        public double Weight { get; set; }
        public int Length { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
