/*
 * Entity keyed by id in PrinetraEntities; it has no navigation members, so every property maps to
 * a column, and counter_num may be null.
 */
namespace EvlaVia.Prinetra.Library.Entities
{
    using System;
    
    public partial class evmetec_view_counter
    {
        public string id { get; set; }
        public string description { get; set; }
        public Nullable<long> counter_num { get; set; }
        public string seq_name { get; set; }
        public string table_name { get; set; }
        public string column_name { get; set; }
    }
}
