/*
 * Eight updater steps, valued 0 to 7 in declaration order, from GetLatestVersion to CopyFolder.
 */
namespace EvlaVia.Common.Enums
{
    public enum AutoUpdaterSteps
    {
        GetLatestVersion,
        UnzipLatestVersion,
        TakeConfigBackup,
        CopyTables,
        UpdateCustomerPC,
        ArchiveCurrentVersion,
        DeleteCurrentVersion,
        CopyFolder
    }
}
