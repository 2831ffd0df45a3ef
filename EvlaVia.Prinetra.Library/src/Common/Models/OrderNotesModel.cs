namespace EvlaVia.Prinetra.Library.Common.Models
{
    /// <summary>
    /// Model class for EVMETEC Order Notes
    /// </summary>
    class OrderNotesModel
    {
        public string SalesOrder { get; set; }
        public string NoteTopic { get; set; }
        public string NoteContent { get; set; }
    }
}
