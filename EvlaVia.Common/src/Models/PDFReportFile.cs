namespace EvlaVia.Common.Models
{
    public class PDFReportFile
    {
        public string FileName { get; set; }
        public byte[] Bytes { get; set; }
    }
}
