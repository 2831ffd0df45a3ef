using System.Diagnostics;

namespace EvlaVia.Helpers.Printing
{
    public static class PrinterHelper
    {
        /// <summary>Prints a PDF on the named printer through the PDF program registered with Windows ("printto").</summary>
        public static void SendPdfToPrinter_V2(string pdfPath, string printerName)
        {
            var startInfo = new ProcessStartInfo(pdfPath)
            {
                Verb = "printto",
                Arguments = "\"" + printerName + "\"",
                UseShellExecute = true,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };
            using (Process.Start(startInfo)) { }
        }
    }
}
