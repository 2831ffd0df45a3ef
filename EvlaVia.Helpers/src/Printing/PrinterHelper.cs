using System.Diagnostics;

namespace EvlaVia.Helpers.Printing
{
    public static class PrinterHelper
    {
        /// <summary>Prints a PDF (or another document file) on the named printer through the program Windows registers for it ("printto").</summary>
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
