// Stand-in for the report engines (ActiveReports, Crystal Reports, SQL Server Reporting Services), whose runtimes are not
// served to this build: the members EvlaVia.Helpers' ReportsHelper calls. It reads a layout's parameter and sub-report names where the
// layout is XML (RDL, RDLX, RPX) and none from a binary one (Crystal's RPT). It runs no query: a document is one plain page
// that names the layout and lists the parameter values, data sources and data rows it was given, written as a minimal PDF
// where PDF is asked and as plain text otherwise.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace EvlaVia.ReportEngine
{
    public class ReportLayout
    {
        private readonly XDocument layout;
        private readonly List<string> lines = new List<string>();

        public ReportLayout(string path)
        {
            Path = path;
            try
            {
                layout = XDocument.Load(path);
            }
            catch (XmlException)
            {
                layout = null; // a binary layout
            }
        }

        public string Path { get; }

        /// <summary>The parameters the layout declares: RDL/RDLX <c>ReportParameter Name</c>, RPX <c>Parameter Key</c>.</summary>
        public List<string> ParameterNames => Attributes("ReportParameter", "Name").Concat(Attributes("Parameter", "Key")).Distinct().ToList();

        /// <summary>The sub-reports the layout holds: RDL/RDLX <c>Subreport/ReportName</c>, RPX <c>Control Type="AR.SubReport" Name</c>.</summary>
        public List<string> SubReportNames
        {
            get
            {
                if (layout == null)
                {
                    return new List<string>();
                }
                var rdl = layout.Descendants().Where(e => e.Name.LocalName == "Subreport")
                    .Select(e => e.Elements().FirstOrDefault(c => c.Name.LocalName == "ReportName")?.Value ?? (string)e.Attribute("Name"));
                var rpx = layout.Descendants().Where(e => e.Name.LocalName == "Control" && ((string)e.Attribute("Type") ?? "").EndsWith("SubReport"))
                    .Select(e => (string)e.Attribute("Name"));
                return rdl.Concat(rpx).Where(name => !string.IsNullOrEmpty(name)).Distinct().ToList();
            }
        }

        public void SetParameterValue(string name, object value)
        {
            lines.Add(name + ": " + value);
        }

        /// <summary>Where the report (or the named sub-report) reads its data. The page names the database, never the credentials.</summary>
        public void SetConnection(string reportName, string connectionString, string dataSourceType)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            var database = new[] { "Database", "Initial Catalog", "Data Source" }.Where(builder.ContainsKey).Select(key => builder[key]).FirstOrDefault();
            lines.Add(("Data of " + (reportName ?? "the report") + ": " + database + " " + dataSourceType).TrimEnd());
        }

        public void AddDataRow(object row)
        {
            lines.Add(string.Join(", ", row.GetType().GetProperties().Select(p => p.Name + ": " + p.GetValue(row))));
        }

        /// <summary>Writes the document to the file: "PDF" as a one-page PDF, any other format as plain text.</summary>
        public void Export(string filePath, string format)
        {
            var page = new List<string> { System.IO.Path.GetFileName(Path) };
            page.AddRange(lines);
            if (format == "PDF")
            {
                File.WriteAllBytes(filePath, Pdf(page));
            }
            else
            {
                File.WriteAllLines(filePath, page);
            }
        }

        private IEnumerable<string> Attributes(string element, string attribute)
        {
            if (layout == null)
            {
                return Enumerable.Empty<string>();
            }
            return layout.Descendants().Where(e => e.Name.LocalName == element).Select(e => (string)e.Attribute(attribute)).Where(name => !string.IsNullOrEmpty(name));
        }

        private static byte[] Pdf(List<string> page)
        {
            var text = new StringBuilder("BT /F1 11 Tf 14 TL 56 740 Td");
            foreach (var line in page)
            {
                var escaped = new string(line.Select(c => c < 32 || c > 126 ? '?' : c).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
                text.Append(" (").Append(escaped).Append(") Tj T*");
            }
            text.Append(" ET");
            return OnePagePdf("0 0 612 792", text.ToString());
        }

        /// <summary>A minimal valid one-page PDF (Helvetica as F1) of a page's size and its content stream.</summary>
        public static byte[] OnePagePdf(string mediaBox, string content)
        {
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [" + mediaBox + "] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var offset in offsets)
            {
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}
