using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace EvlaVia.Helpers
{
    public class ZipHelper
    {
        /// <summary>Writes the files, by name only, into a new zip archive.</summary>
        public void ZipFiles(List<string> files, string zipPath)
        {
            using (var archive = ZipFile.Open(zipPath, ZipArchiveMode.Create))
            {
                foreach (var file in files)
                    archive.CreateEntryFromFile(file, Path.GetFileName(file));
            }
        }
    }
}
