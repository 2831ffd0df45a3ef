/*
 * Converts file-system entries into FileDetails records for the file handler. It records size and
 * UTC last-write time for files, only last-write time for folders, a hidden flag, and optionally
 * the handler type that produced them.
 */
using System;
using System.IO;

namespace EVMETEC.Common.FileHandler
{
    internal static class FileHandlerExtensions
    {
        public static FileDetails ToFileDetails(this FileInfo fileInfo, Type source = null)
        {
            // A FileInfo can point at a directory, so such entries go to the DirectoryInfo
            // overload and are reported as folders.
            if (fileInfo.Attributes.HasFlag(FileAttributes.Directory)) return new DirectoryInfo(fileInfo.FullName).ToFileDetails();

            var response = new FileDetails(fileInfo.DirectoryName, System.IO.Path.GetFileName(fileInfo.FullName), FileResourceKind.File)
            {
                SizeInBytes = fileInfo.Length,
                LastModificationTime = fileInfo.LastWriteTimeUtc
            };

            // Stored as the text of a bool, "True" or "False".
            response.Properties["is-hidden"] = fileInfo.Attributes.HasFlag(FileAttributes.Hidden).ToString();

            if (source != null)
            {
                response.Properties["filehandler-storage-source-type"] = source.AssemblyQualifiedName;
            }


            return response;
        }

        public static FileDetails ToFileDetails(this DirectoryInfo directoryInfo, Type source = null)
        {
            // The parent directory becomes Path and the folder's own name becomes Name, so
            // FullPath recombines to the folder itself.
            var response = new FileDetails(directoryInfo.Parent.FullName, directoryInfo.Name, FileResourceKind.Folder)
            {
                LastModificationTime = directoryInfo.LastWriteTimeUtc
            };

            response.Properties["is-hidden"] = directoryInfo.Attributes.HasFlag(FileAttributes.Hidden).ToString();

            if (source != null)
            {
                response.Properties["filehandler-storage-source-type"] = source.AssemblyQualifiedName;
            }

            return response;
        }
    }
}
