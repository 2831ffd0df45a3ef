/*
 * Stores the account credentials and test flag once in the constructor. The properties are
 * protected, so derived request classes can read them and copy them into each outgoing service
 * request.
 */
namespace EvlaVia.CarrierApi.FirstMileAPI
{
    public abstract class BaseFirstMileRequest
    {
        protected string Username { get; set; }
        protected string Password { get; set; }
        protected int MailerId { get; set; }
        protected bool IsTest { get; set; }

        public BaseFirstMileRequest(string username, string password, int mailerId, bool isTest)
        {
            this.Username = username;
            this.Password = password;
            this.MailerId = mailerId;
            this.IsTest = isTest;
        }
    }
}
