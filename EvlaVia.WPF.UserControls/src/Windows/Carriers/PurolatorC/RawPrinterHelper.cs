using EvlaVia.CarrierApi.Common.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.PurolatorC
{
    public class RawPrinterHelper
    {
        // Structure and API declarions:
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class DOCINFOA
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDocName;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pOutputFile;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDataType;
        }

        #region Used for unmanaged printing
        /// <summary>
        /// The OpenPrinter function retrieves a handle that identifies the specified printer or print server.
        /// </summary>
        /// <param name="szPrinter">Specifies the name of the printer or print server whose handle is to be retrieved.</param>
        /// <param name="hPrinter">Pointer to a variable that receives the printer or print server handle.</param>
        /// <param name="pd">Printer defaults.</param>
        /// <returns></returns>
        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);

        /// <summary>
        /// The ClosePrinter function closes a printer object.
        /// </summary>
        /// <param name="hPrinter">Handle to the printer object to be closed.</param>
        /// <returns></returns>
        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// The StartDocPrinter function notifies the print spooler that a document is to be spooled for printing.
        /// </summary>
        /// <param name="hPrinter">Handle to the printer object on which to start a print job.</param>
        /// <param name="level">Specifies the version of the structure passed (1, 2, or 3) in the pDocInfo parameter.</param>
        /// <param name="di">Pointer to a DOCINFOA, DOCINFOW, or DOC_INFO_3 structure that contains the name of the document that is to be printed, the name of an output file to which the spooler should write the print job, and the type of data used to record the print job.</param>
        /// <returns>If the function succeeds, the return value is a job identifier.</returns>
        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

        /// <summary>
        /// The EndDocPrinter function ends a print job.
        /// </summary>
        /// <param name="hPrinter">Handle to the printer object on which to end the print job.</param>
        /// <returns></returns>
        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);

        /// <summary>
        /// The StartPagePrinter function notifies the spooler that a page is about to be written.
        /// </summary>
        /// <param name="hPrinter">Handle to the printer object.</param>
        /// <returns></returns>
        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);

        /// <summary>
        /// The EndPagePrinter function notifies the spooler that the application is ending a page.
        /// </summary>
        /// <param name="hPrinter">Handle to the printer object.</param>
        /// <returns></returns>
        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);

        /// <summary>
        /// The WritePrinter function writes data to the specified printer.
        /// This function should be called only between calls to the StartDocPrinter and EndDocPrinter functions.
        /// </summary>
        /// <param name="hPrinter">Handle to the printer object.</param>
        /// <param name="pBytes">A pointer to the buffer containing the data to be written to the spooler file.</param>
        /// <param name="dwCount">The number of bytes to write.</param>
        /// <param name="dwWritten">A pointer to a double word (DWORD) value that receives the number of bytes written by a successful call to WritePrinter.</param>
        /// <returns></returns>
        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount, out Int32 dwWritten);
        #endregion

        /// <summary>
        /// This function will attempt to print a label.
        /// It may be a PDF or raw data depending on configuration.
        /// </summary> 
        public static bool PrintLabel(string printerName, byte[] rawBytes, string filePath, bool isPdf, out List<ErrorModel> errors)
        {
            if (!isPdf)
                return SendRawDataToPrinter(printerName, rawBytes, out errors);
            else
                return PrintPdfFile(printerName, filePath, out errors);
        }

        /// <summary>
        /// Sends raw printer commands (ESC/POS, ZPL) directly to the printer using Windows Spooler.
        /// </summary>
        public static bool SendRawDataToPrinter(string printerName, byte[] rawBytes, out List<ErrorModel> errors)
        {
            errors = new List<ErrorModel>();
            IntPtr unmanagedBytes = IntPtr.Zero;

            try
            {
                var docInfo = new DOCINFOA { pDocName = "Purolator Label", pDataType = "RAW" };

                if (!OpenPrinter(printerName, out IntPtr hPrinter, IntPtr.Zero))
                    return Win32Fail(errors, "OpenPrinter", printerName);

                try
                {
                    if (!StartDocPrinter(hPrinter, 1, docInfo))
                        return Win32Fail(errors, "StartDocPrinter", printerName);

                    StartPagePrinter(hPrinter);

                    unmanagedBytes = Marshal.AllocCoTaskMem(rawBytes.Length);
                    Marshal.Copy(rawBytes, 0, unmanagedBytes, rawBytes.Length);
                    bool wrote = WritePrinter(hPrinter, unmanagedBytes, rawBytes.Length, out _);

                    EndPagePrinter(hPrinter);
                    EndDocPrinter(hPrinter);

                    return wrote || Win32Fail(errors, "WritePrinter", printerName);
                }
                finally
                {
                    ClosePrinter(hPrinter);
                }
            }
            catch (Exception ex)
            {
                errors.Add(ToError(ex));
                return false;
            }
            finally
            {
                if (unmanagedBytes != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(unmanagedBytes);
            }
        }

        /// <summary>
        /// Prints a PDF file using PDFtoPrinter.exe to ensure silent execution.
        /// </summary>
        private static bool PrintPdfFile(string printerName, string filePath, out List<ErrorModel> errors)
        {
            errors = new List<ErrorModel>();

            try
            {
                var psi = new ProcessStartInfo
                {
                    FileName = @"PDFtoPrinter.exe",
                    Arguments = $"\"{filePath?.Replace("\"", "")}\" \"{printerName?.Replace("\"", "")}\"",
                    UseShellExecute = false,
                    CreateNoWindow = true
                };

                using (var proc = Process.Start(psi))
                {
                    if (proc == null)
                    {
                        errors.Add(new ErrorModel { Description = $"PDF print process did not start for printer '{printerName}'." });
                        return false;
                    }
                    if (!proc.WaitForExit(60000))
                    {
                        try { proc.Kill(); } catch { }
                        errors.Add(new ErrorModel { Description = $"PDF print process timed out for printer '{printerName}'." });
                        return false;
                    }
                    if (proc.ExitCode != 0)
                    {
                        errors.Add(new ErrorModel { Code = proc.ExitCode.ToString(), Description = $"PDF print process failed for printer '{printerName}'." });
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                errors.Add(ToError(ex));
                return false;
            }
        }

        private static string NormalizeName(string name)
        {
            name = (name ?? "").Trim();
            if (name.StartsWith("System Printers.", StringComparison.OrdinalIgnoreCase))
                return name.Substring("System Printers.".Length);
            return name;
        }
        private static bool Win32Fail(List<ErrorModel> errors, string op, string printer)
        {
            var err = Marshal.GetLastWin32Error();
            errors.Add(new ErrorModel { Code = err.ToString(), Description = $"{op} failed for printer '{printer}'." });
            return false;
        }

        private static ErrorModel ToError(Exception ex) =>
            new ErrorModel { Code = ex.HResult.ToString(), Description = ex.Message, AdditionalInformation = ex.HelpLink };
    }
}
