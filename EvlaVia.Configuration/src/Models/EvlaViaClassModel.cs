namespace EvlaVia.Configuration.Models
{
    /// <summary>A formula class as listed for extraction from a backup.</summary>
    public class EvlaViaClassModel
    {
        public int Id { get; set; }
        public string ClassName { get; set; }
        public string SourceCode { get; set; }
        public int? Folder_Id { get; set; }
        public bool BooleanFlag { get; set; }
    }
}
