namespace EvlaVia.Common.Models
{
    /// <summary>A support request sent to the EvlaViaCentral web API.</summary>
    public class SupportModel
    {
        public string From { get; set; }
        public string CustomerRegisterEmail { get; set; }
        public bool IsBugProblem { get; set; }
        public bool IsQuestion { get; set; }
        public bool IsSuggestion { get; set; }
        public string UrgencyLevel { get; set; }
        public byte[] AttachFileBytes { get; set; }
        public string FileName { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
    }
}
