namespace EvlaVia.Common.Models.Licensing
{
    public class CustomerGroupModel
    {
        public int Id { get; set; }
        public string GroupName { get; set; }
    }
}
