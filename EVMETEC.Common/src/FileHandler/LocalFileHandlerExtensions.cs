using System;
using System.IO;
using System.Linq;
using System.Net.Http.Headers;

namespace EVMETEC.Common.FileHandler
{
    internal static class LocalFileHandlerExtensions
    {
        public static LocalFileHandler PathCheck(this LocalFileHandler fileHandler, string filePath, string fileName)
        {
            try
            {
                if (!String.IsNullOrWhiteSpace(filePath))
                {
                    new Uri(filePath, UriKind.RelativeOrAbsolute);
                }
            }
            catch (UriFormatException opEx)
            {
                throw new FileHandlerException($"The filePath {filePath} must be a valid, relative folder path", opEx, fileHandler);
            }

            fileHandler.ValidateTargetPath(filePath, fileName);

            return fileHandler;
        }

        public static string CreateTargetPath(this LocalFileHandler fileHandler, string path, string fileName)
        {
            var charsToTrim = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };


            // If the path is a whitelisted path or an absolute/rooted path, use that
            if (fileHandler.IsPathInWhitelist(path) || Path.IsPathRooted(path))
            {
                return Path.Combine(path, fileName?.TrimStart(charsToTrim) ?? string.Empty);
            }

            path = fileHandler.StripBasePathFromInput(path);

            return Path.Combine(fileHandler.BasePath, path?.TrimStart(charsToTrim) ?? string.Empty,
                fileName?.TrimStart(charsToTrim) ?? string.Empty);
        }

        public static string StripBasePathFromInput(this LocalFileHandler fileHandler, string inputPath)
        {
            if (string.IsNullOrWhiteSpace(inputPath)) return string.Empty;
            if (inputPath.Equals(fileHandler.BasePath, StringComparison.OrdinalIgnoreCase)) return string.Empty;

            if (!new DirectoryInfo(inputPath).IsChildDirectoryOfOrSelf(new DirectoryInfo(fileHandler.BasePath)))
            {
                return inputPath;
            }

            if (!inputPath.StartsWith(fileHandler.BasePath, StringComparison.OrdinalIgnoreCase))
            {
                return inputPath;
            }

            return inputPath.Remove(0, fileHandler.BasePath.Length);
        }

        public static bool IsPathInWhitelist(this LocalFileHandler fileHandler, string path)
        {
            // If the given path is in the whitelist, we can just skip all this other BS
            var hasMatchingRootDirectory =
                fileHandler.WhitelistedPaths.Any(p => new DirectoryInfo(string.IsNullOrWhiteSpace(path) ? "\\": path)
                    .IsChildDirectoryOfOrSelf(new DirectoryInfo(p)));
            return hasMatchingRootDirectory;
        }

        public static void ValidateTargetPath(this LocalFileHandler fileHandler, string path, string fileName)
        {
            // See if this path is whitelisted
            if(!string.IsNullOrWhiteSpace(path) && fileHandler.IsPathInWhitelist(path))
            {
                var whitelistedTarget = string.IsNullOrWhiteSpace(fileName)
                    ? path
                    : Path.Combine(path, fileName.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));

                if (fileHandler.IsPathInWhitelist(whitelistedTarget))
                {
                    return;
                }

                throw new FileHandlerException($"The path '{path}' is not valid - this path needs to point to a valid FileHandler location.");
            }

            if (string.IsNullOrWhiteSpace(path))
            {
                // If no path is specified, just use the base path
                path = fileHandler.BasePath;
            }
            var expectedPath = string.IsNullOrWhiteSpace(fileName) ? path : Path.Combine(path, fileName);

            if (!Path.IsPathRooted(expectedPath))
            {
                // If this isn't a rooted path (e.g., not rooted from C:\ or \ or ~/), join it to the base path
                expectedPath = Path.Combine(fileHandler.BasePath, expectedPath);
            }

            if (!new DirectoryInfo(expectedPath).IsChildDirectoryOfOrSelf(new DirectoryInfo(fileHandler.BasePath)))
            {
                // If the expected path is not a child directory of our basepath, reject it
                throw new FileHandlerException($"The path '{path}' is not valid - this path needs to point to a valid FileHandler location.");
            }
            if (!Uri.TryCreate(expectedPath, UriKind.Absolute, out Uri uri))
            {
                throw new FileHandlerException($"Unable to create a valid path using the given path / filename ({path} / {fileName})", fileHandler);
            }
        }

        public static bool IsChildDirectoryOfOrSelf(this DirectoryInfo directoryToCheck, DirectoryInfo parent)
        {
            while (true)
            {
                var dirPath = directoryToCheck?.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                var parentPath = parent.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

                // If we found two entries that match on path names, then we're good - the dir we're checking appears to be a subdir of our parent
                if (dirPath != null && dirPath.Equals(parentPath, StringComparison.OrdinalIgnoreCase)) return true;

                if (directoryToCheck == null) return false;

                // Otherwise, let's see if the parent of the directory we're checking matches the parent we're checking - walk up the chain
                // if appropriate.
                directoryToCheck = directoryToCheck.Parent;
            }
        }
    }
}
