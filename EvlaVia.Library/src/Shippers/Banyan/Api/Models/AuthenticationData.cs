/*
 * Login record placed on the load request; ClientRefNum defaults to null.
 */
namespace EvlaVia.Library.Shippers.Banyan.Api.Models
{
    public class AuthenticationData
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public object ClientRefNum { get; set; } = null;
    }
}
