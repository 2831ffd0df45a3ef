namespace EvlaVia.Configuration.Models.Pack
{
    /// <summary>
    /// EvlaVia Central's answer to a sign-in (api/AccountApi/Authenticate, AuthenticateEntra): the user signed in.
    /// </summary>
    public class AuthDTO
    {
        public AuthUserDTO User { get; set; }
    }

    public class AuthUserDTO
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string UserType { get; set; }
        public bool IsPack { get; set; }
    }
}
