/*
 * One note on a load detail, with its text, author, timestamp and numeric type.
 */
using System;

namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class Note
    {
        public string? Text { get; set; }
        public string? User { get; set; }
        public DateTime DateStamp { get; set; }
        public int NoteType { get; set; }
    }
}
