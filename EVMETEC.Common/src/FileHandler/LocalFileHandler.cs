/*
 * Stores, lists, reads and deletes files under a local base directory, plus any alternate roots
 * named in a semicolon-separated whitelist. Each operation first runs the PathCheck extension,
 * then CreateTargetPath, to turn a folder and file name into a full path inside the base path or a
 * whitelisted root. Uploads and single-file lookups also enforce an extension blocklist and a size
 * cap from system settings. Each falls back to a built-in default when its setting has no value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EVMETEC.Common.Logging;

namespace EVMETEC.Common.FileHandler
{
    public class LocalFileHandler : IFileHandler
    {
        /// <summary>
        /// A collection of file types prohibited from uploading if the <see cref="Config.SystemSettings"/> haven't been defined against Configuration.Configuration.Default
        /// </summary>
        private static readonly string[] DefaultRestrictedFileTypes =
        {
            "EXE", "VBS", "MSI", "RTF", "SCR", "COM", "MSP", "HTA", "MSC", "JAR", "BAT", "CMD", "VB", "VBE", "JSE", "JS", "WSC", "WSH",
            "PS1", "SCF", "LNK", "INF", "IN"
        };

        /// <summary>
        /// The maximum size of a file that can be uploaded if the <see cref="Config.SystemSettings"/> haven't been defined against Configuration.Configuration.Default
        /// </summary>
        private static readonly string DefaultMaxFileSize = "75";

        /// <summary>
        /// The default storage to use if the file storage path for customers hasn't been setup
        /// </summary>
        internal static string DefaultLocalFileHandlerBasePath
        {
            // Rebuilt on each read from the executing assembly's company and product attributes
            // under the common application data folder. Fixed fallbacks stand in for an absent
            // attribute, and the path ends in a folder named after this class.
            get
            {
                var companyName =
                    (Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)
                        ?.FirstOrDefault() as AssemblyCompanyAttribute)?.Company;
                var productName =
                    (Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false)
                        ?.FirstOrDefault() as AssemblyProductAttribute)?.Product;

                var folderName = typeof(LocalFileHandler).Name;

                return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), companyName ?? "Brironix", productName ?? "EVMETEC-SOA", folderName);
            }
        }

        /// <summary>
        /// Roots outside BasePath that callers may address directly; CreateTargetPath uses a
        /// whitelisted path as given instead of joining it to BasePath.
        /// </summary>
        public List<string> WhitelistedPaths { get; protected set; } = new List<string>();

        /// <summary>
        /// The base path comes from the App:FileStoragePath key, and the next constructor takes the
        /// whitelist from App:AlternateFileStoragePaths.
        /// </summary>
        public LocalFileHandler() : this(Config.Configuration.Default.Get("App:FileStoragePath"))
        {
        }

        public LocalFileHandler(string basePath) : this(basePath, Config.Configuration.Default.Get("App:AlternateFileStoragePaths"))
        {

        }

        public LocalFileHandler(string basePath, string whitelistedPaths)
        {
            // Only the fallback directory is created on disk here, so later operations have
            // somewhere to work; a configured base path is used as given.
            if (string.IsNullOrWhiteSpace(basePath))
            {
                basePath = DefaultLocalFileHandlerBasePath;

                Directory.CreateDirectory(basePath);

                Logger.Warning(
                    $"The base path specified for the '{GetType().Name}' file handler is null/empty; the base path will be set to '{basePath}' for this session.");
            }

            var basePathInfo = new DirectoryInfo(basePath);

            // One trailing separator is removed so BasePath has one form for the prefix
            // comparisons in StripBasePathFromInput, e.g. "C:\store\" becomes "C:\store".
            this.BasePath =
                (basePathInfo.FullName.EndsWith($"{Path.DirectorySeparatorChar}") ||
                 basePathInfo.FullName.EndsWith($"{Path.AltDirectorySeparatorChar}"))
                    ? basePathInfo.FullName.Substring(0, basePathInfo.FullName.Length - 1)
                    : basePathInfo.FullName;

            Logger.Info($"File Handler ({GetType().FullName}) started");
            Logger.Info($"File Handler Base Path: {BasePath}");

            if (!string.IsNullOrWhiteSpace(whitelistedPaths))
            {
                // Empty segments are dropped, so "D:\a;;E:\b;" yields two entries.
                WhitelistedPaths.AddRange(whitelistedPaths.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries));
            }

            Logger.Info($"File Handler Path Whitelist: {string.Join(";", WhitelistedPaths.ToArray())}");
        }

        /// <summary>
        /// The default file path for file operations
        /// </summary>
        public string BasePath { get; protected set; }

        public virtual bool DeleteFile(string fileName)
        {
            return DeleteFile(fileName, string.Empty);
        }

        public virtual bool DeleteFile(string fileName, string filePath)
        {
            // Validation runs outside the try, so a bad path throws a FileHandlerException while a
            // failed delete returns false. File.Delete does not throw for a missing file in an
            // existing folder, so that case returns true.
            this.PathCheck(filePath, fileName);
            var pathToDelete = this.CreateTargetPath(filePath, fileName);

            try
            {
                File.Delete(pathToDelete);
            }
            catch
            {
                return false;
            }

            return true;
        }

        public virtual Stream DownloadFile(string fileName)
        {
            return this.DownloadFile(fileName, string.Empty);
        }

        public virtual Stream DownloadFile(string fileName, string filePath)
        {
            this.PathCheck(filePath, fileName);

            var file = this.CreateTargetPath(filePath, fileName);

            // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
            // they must be caught first to become NotFoundException. The caller owns and disposes
            // the returned stream, which other readers may also open.
            try
            {
                return File.Open(file, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (FileNotFoundException fnf)
            {
                throw new Exceptions.NotFoundException($"The specified file '{file}' could not be found.", new FileHandlerException(fnf.Message, fnf, this));
            }
            catch (DirectoryNotFoundException dnf)
            {
                throw new Exceptions.NotFoundException($"The specified folder for '{file}' could not be found.", new FileHandlerException(dnf.Message, dnf, this));
            }
            catch (System.UnauthorizedAccessException uae)
            {
                throw new Exceptions.UnauthorizedException($"The specified file or folder at '{file}' could not be accessed.", new FileHandlerException(uae.Message, uae, this));
            }
            catch (System.IO.IOException ioe)
            {
                throw new FileHandlerException($"An I/O exception occurred trying to access the specified file or folder at '{file}'.", ioe, this);
            }
            catch (Exception ex)
            {
                throw new FileHandlerException($"An unexpected occurred trying to access the specified file or folder at '{file}'.", ex, this);
            }
        }

        public virtual List<FileDetails> GetFilesInfo()
        {
            return this.GetFilesInfo(string.Empty);
        }

        public virtual List<FileDetails> GetFilesInfo(string filePath)
        {
            return this.CheckFile(new List<FileDetails>(), filePath);
        }

        /// <summary>
        /// Gets list of file info from specified path
        /// </summary>
        public virtual List<FileDetails> CheckFile(List<FileDetails> fileDetails, string path)
        {
            this.PathCheck(path, string.Empty);

            var directoryPath = this.CreateTargetPath(path, string.Empty);

            // Lists only files directly in the folder, not subfolders or their contents. Results
            // are appended to the caller's list, which is also returned, and each is tagged with
            // this handler's runtime type.
            fileDetails.AddRange(Directory.GetFiles(directoryPath).Select(file =>
            {
                return new FileInfo(file).ToFileDetails(GetType());
            }));

            return fileDetails;
        }

        public virtual FileDetails CheckRequestedFile(string fileName, string path)
        {
            // The blocklist runs before any disk access, so even looking up a restricted type
            // throws. A missing file yields null, which the size check skips.
            RestrictedFilesTypesCheck(fileName);
            this.PathCheck(path, fileName);

            var filePath = this.CreateTargetPath(path, fileName);
            var fileResponse = (!String.IsNullOrEmpty(filePath) && File.Exists(filePath))
                ? new FileInfo(filePath).ToFileDetails()
                : null;

            MaximumFileSizeCheck(fileResponse);

            return fileResponse;
        }

        public virtual FileDetails UploadFile(string fileName, bool replaceExisting, Stream fileContent)
        {
            return UploadFile(fileName, string.Empty, replaceExisting, fileContent);
        }

        public virtual FileDetails UploadFile(string fileName, string filePath, bool replaceExisting, Stream fileContent)
        {
            if (String.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentNullException("fileName", "A filename must be specified.");
            }

            // With replaceExisting false, an existing file raises DuplicateFileException before
            // the type and path checks run.
            if (!replaceExisting && IsFileWithSameNameExists(fileName, filePath))
            {
                throw new DuplicateFileException($"File with same name: {fileName} already exists in the location.");
            }

            RestrictedFilesTypesCheck(fileName);

            this.PathCheck(filePath, fileName);

            var targetPath = this.CreateTargetPath(filePath, fileName);

            // Create the path if it doesn't exist.
            Directory.CreateDirectory(Path.GetDirectoryName(targetPath));

            // UPLOAD THE FILE HERE
            var tempPath = Path.Combine(Path.GetDirectoryName(targetPath), Path.GetRandomFileName());
            // Content goes to a randomly named file in the target folder and is moved into place
            // only after the size check passes, so a failed upload leaves no partial target.
            // File.Replace handles an existing target, since File.Move would refuse it.
            try
            {
                using (var destination = File.Create(tempPath))
                {
                    fileContent.CopyTo(destination);
                }

                MaximumFileSizeCheck(new FileInfo(tempPath).ToFileDetails(GetType()));

                if (File.Exists(targetPath))
                {
                    File.Replace(tempPath, targetPath, null);
                }
                else
                {
                    File.Move(tempPath, targetPath);
                }
            }
            catch
            {
                // Delete the file that was saved
                File.Delete(tempPath);
                // Any failure, including the size check, removes the temp file and rethrows the
                // original exception.
                throw;
            }

            // Details are read back from the final file, so size and timestamp reflect what was
            // stored.
            var fileResponse = new FileInfo(targetPath).ToFileDetails(GetType());

            return fileResponse;
        }

        /// <summary>
        /// Checks if file with same name already exists
        /// </summary>
        protected virtual bool IsFileWithSameNameExists(string fileName)
        {
            // BasePath is rooted, so CreateTargetPath joins it with the file name directly.
            return IsFileWithSameNameExists(fileName, this.BasePath);
        }

        protected virtual bool IsFileWithSameNameExists(string fileName, string filePath)
        {
            return File.Exists(this.CreateTargetPath(filePath, fileName));
        }

        public virtual FileDetails GetFileInfo(string fileName)
        {
            return GetFileInfo(fileName, string.Empty);
        }


        public virtual FileDetails GetFileInfo(string fileName, string filePath)
        {
            return this.CheckRequestedFile(fileName, filePath);
        }

        #region RestrictedFilesTypesCheck
        private static void RestrictedFilesTypesCheck(string fileName)
        {
            // For example, "Report.Exe" gives "EXE", which the default list blocks; for "a.tar.gz"
            // only "GZ" is checked.
            string fileExtension = Path.GetExtension(fileName).Replace(".", String.Empty).ToUpper();

            // Entries are trimmed and upper-cased so case and spacing don't matter. A null value
            // falls back to the defaults, while an empty value blocks nothing.
            var restrictedFileTypesSetting = Config.SystemSettings.GetSetting("restricted_files_types").Value
                ?.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s =>
                {
                    return s.ToUpper().Trim();
                });


                var restrictedFileTypes = restrictedFileTypesSetting ??
                                  DefaultRestrictedFileTypes;

            if (restrictedFileTypes.Any(extension => extension == fileExtension))
            {
                throw new FileHandlerException($"File type of extension '{fileExtension}' cannot be uploaded.");
            }
        }

        #endregion

        #region MaximumFileSizeCheck
        private static void MaximumFileSizeCheck(FileDetails fileDetails)
        {
            if(fileDetails != null)
            {
                // SizeInKB truncates bytes by 1024, and this divides again for megabytes. For
                // example, 80,000,000 bytes is 78125 KiB, about 76.3 MB, which exceeds the default
                // cap of 75 and throws.
                var fileSizeInMb = int.Parse(fileDetails.SizeInKB)/1024d;

                var maxFileSize = Config.SystemSettings.GetSetting("maximum_file_size_upload").Value ??
                                  DefaultMaxFileSize;

                // The cap must parse as a whole number of MB, and the comparison is strict, so a
                // file exactly at the cap passes.
                if (fileSizeInMb > int.Parse(maxFileSize))
                {
                    throw new FileHandlerException($"File cannot be uploaded. Maximum file size allowed to upload is '{maxFileSize}' MB.");
                }
            }
            
        }
        #endregion
    }
}
