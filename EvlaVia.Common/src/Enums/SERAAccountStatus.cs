namespace EvlaVia.Common.Enums
{
    /// <summary>
    /// Values that represent a SERA carrier account status.
    /// </summary>
    public enum SERAAccountStatus
    {
        Pending,
        Active,
        Expired,
        Error,
        NotAuthorized,
        Expiring
    }
}
