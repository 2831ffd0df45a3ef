/*
 * A serializable holder of four string fields with no key or table mapping, so it is not a
 * database table model on its own.
 */
using System;

namespace EvlaVia.Configuration.Entities
{
    [Serializable]
    public class EvlaViaInvMaster
    {
        public string PartCategory { get; set; }
        public string Description { get; set; }       
        public string CountryOfOrigin { get; set; }
        public string StockCode { get; set; }      
       
    }
}
