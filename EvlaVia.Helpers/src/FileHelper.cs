using System;
using System.IO;
using System.Threading;

namespace EvlaVia.Helpers
{
    public static class FileHelper
    {
        /// <summary>Waits (up to a minute) until the file that another program is writing can be opened alone.</summary>
        public static void WaitForFileToBeAccessable(string path)
        {
            var until = DateTime.Now.AddMinutes(1);
            while (DateTime.Now < until)
            {
                try
                {
                    using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
                        return;
                }
                catch (IOException)
                {
                    Thread.Sleep(200);
                }
            }
        }
    }
}
