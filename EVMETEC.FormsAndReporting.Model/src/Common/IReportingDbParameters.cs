/*
 * Connection details a report request carries: server, database, user id, password, and a separate
 * report server and database name.
 */
namespace EVMETEC.FormsAndReporting.Model.Common
{
    public interface IReportingDbParameters
    {
        string ServerName { get; set; }
        string DatabaseName { get; set; }
        string UserId { get; set; }
        string Password { get; set; }
        string ReportServerName { get; set; }
        string ReportDatabaseName { get; set; }
    }
}
