namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    /// <summary>How an SQLite ShipRequest of the history import relates to the SLC headers of EvlaViaCentralDB.</summary>
    public enum HistoryMatchStatus
    {
        NoHeader,
        MatchedById,
        MatchedByKey,
        Conflict,
        AlreadyImported
    }
}
