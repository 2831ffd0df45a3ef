/*
 * Asks to move one load, named by its string LoadID, to NewStatus; both strings start as "".
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class UpdateLoadStatusRequest
    {
        public AuthenticationData AuthenticationData { get; set; } = new AuthenticationData();
        public string LoadID { get; set; } = "";
        public string NewStatus { get; set; } = "";
    }
}
