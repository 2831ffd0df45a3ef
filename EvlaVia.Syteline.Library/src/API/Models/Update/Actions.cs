namespace EvlaVia.Syteline.Library.API.Models.Update
{
    // IDO update request codes
    public static class Actions
    {
        public const int Insert = 1;
    }

    public static class UpdateLockings
    {
        public const int Row = 1;
    }
}
