using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Models
{
    public class ArchiveModel
    {
        public int ArchiveMonth { get; set; }
        public string ArchiveName { get; set; }
        public int ArchiveYear { get; set; }
    }
}
