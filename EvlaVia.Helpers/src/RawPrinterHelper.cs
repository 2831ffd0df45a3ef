using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace EvlaVia.Helpers
{
    /// <summary>
    /// Sends raw printer language (ZPL, EPL) straight to a Windows print queue through winspool.
    /// </summary>
    public static class RawPrinterHelper
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class DOCINFOA
        {
            [MarshalAs(UnmanagedType.LPStr)] public string pDocName;
            [MarshalAs(UnmanagedType.LPStr)] public string pOutputFile;
            [MarshalAs(UnmanagedType.LPStr)] public string pDataType;
        }

        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi)]
        private static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);

        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);

        public static bool SendBytesArrayToPrinter(string printerName, byte[] bytes)
        {
            IntPtr printer;
            if (!OpenPrinter(printerName.Normalize(), out printer, IntPtr.Zero))
                return false;
            bool success = false;
            try
            {
                if (StartDocPrinter(printer, 1, new DOCINFOA { pDocName = "EvlaVia Label", pDataType = "RAW" }))
                {
                    if (StartPagePrinter(printer))
                    {
                        int written;
                        success = WritePrinter(printer, bytes, bytes.Length, out written) && written == bytes.Length;
                        EndPagePrinter(printer);
                    }
                    EndDocPrinter(printer);
                }
            }
            finally
            {
                ClosePrinter(printer);
            }
            return success;
        }

        public static bool SendStringToPrinter(string printerName, string text)
        {
            return SendBytesArrayToPrinter(printerName, Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        public static bool SendFileToPrinter(string printerName, string filePath)
        {
            return SendBytesArrayToPrinter(printerName, File.ReadAllBytes(filePath));
        }
    }
}
