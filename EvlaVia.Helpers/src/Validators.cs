namespace EvlaVia.Helpers
{
    public static class Validators
    {
        public static bool IsValidEmailAddress(string email)
        {
            return Utils.IsEmailValid(email);
        }
    }
}
