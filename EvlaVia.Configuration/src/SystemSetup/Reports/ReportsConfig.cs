/*
 * Groups the report settings; the constructor creates the international section, so a new instance
 * never exposes null there.
 */
namespace EvlaVia.Configuration.SystemSetup.Reports
{
    public class ReportsConfig
    {

        public ReportsConfig()
        {
            this.InternationalReports = new InternationalReports();
        }

        public InternationalReports InternationalReports { get; set; }

    }
}
