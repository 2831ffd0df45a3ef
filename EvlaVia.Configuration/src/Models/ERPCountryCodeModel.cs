using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Models
{
    public class ERPCountryCodeModel
    {
        public int CountryCode_Id { get; set; }
        public string ERPCountryName { get; set; }
        public int Id { get; set; }
        public bool IsEvlavia { get; set; }
        public bool IsLastRow { get; set; }
        public bool IsEmptyRow { get; set; }
    }
}
