using EvlaVia.Common.Enums;
using EvlaVia.Common.Models.Licensing;
using System;
using System.Configuration;
using EvlaVia.Common.Models;
using System.IO;
using System.Threading;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using System.Data.Entity;

namespace EvlaVia.AutoUpdater
{
    class Program
    {
        private static string tempPath = "";
        private static string installDirPath = "";
        private static string appName = "";
        private static int customerPcUpdateId = 0;
        private static bool operationFailed = false;
        private static string logFilePath = "";
        private static string archiveDirPath = "";

        // Enhanced logging with file output
        private static void LogMessage(string message, bool isError = false)
        {
            string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            string logMessage = $"[{timestamp}] {(isError ? "ERROR" : "INFO")}: {message}";
            
            // Console output
            
            Console.WriteLine(logMessage);
            
            // File logging
            try
            {
                if (!string.IsNullOrEmpty(logFilePath))
                {
                    File.AppendAllText(logFilePath, logMessage + Environment.NewLine);
                }
            }
            catch
            {
                // Ignore logging errors to prevent cascade failures
            }
        }

        static void Main(string[] args)
        {
            try
            {
                // Initialize log file
                logFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, 
                    $"AutoUpdater_{DateTime.Now:yyyyMMdd_HHmmss}.log");
                
                LogMessage($"EvlaVia AutoUpdater started.");

                if (args.Length < 4)
                {
                    LogMessage("Invalid arguments. Expected: customerPcUpdateId, tempPath, installDirPath, appName", true);
                    return;
                }

                LogMessage("Reading Parameters...");
                if (!ReadArguments(args))
                {
                    LogMessage("Failed to read and validate arguments.", true);
                    return;
                }
                LogMessage("Please do not close this console."); // Informing admin to don't close this console
                // Wait for EvlaVia.UI to fully close
                LogMessage("Waiting for EvlaVia.UI to shutdown completely...");
                Thread.Sleep(2000);

                // STEP 1: Archive Current Version
                LogMessage("Archiving Current Version...");
                if (operationFailed || !ArchiveCurrentVersion())
                {
                    return; // FAIL FAST
                }

                // STEP 2: Delete Current Version
                LogMessage("Deleting Current Version...");
                if (operationFailed || !DeleteCurrentVersion())
                {
                    return; // FAIL FAST
                }

                // STEP 3: Copy New Version
                LogMessage("Copying New Version...");
                if (operationFailed || !CopyFolder(tempPath, installDirPath))
                {
                    LogMessage("Restoring archived version...");
                    CopyFolder(archiveDirPath, installDirPath);
                    return; // FAIL FAST
                }

                // STEP 4: Delete Temp Files
                LogMessage("Deleting Temp Files...");
                try
                {
                    Directory.Delete(tempPath, true);
                    LogMessage("Temp files deleted successfully.");
                }
                catch (Exception ex)
                {
                    LogMessage($"Failed to delete temp files: {ex.Message}", true);
                    return; // FAIL FAST
                }

                // STEP 6: Launch New Version
                LogMessage("Launching Application...");
                string newAppPath = Path.Combine(installDirPath, appName);

                if (!File.Exists(newAppPath))
                {
                    LogMessage($"Application file not found: {newAppPath}", true);
                    return;
                }

                LogMessage($"Base Directory: {AppDomain.CurrentDomain.BaseDirectory}");
                Thread.Sleep(5000);
                using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                {
                    string scriptPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", "UpdateTempTable.sql");

                    if (File.Exists(scriptPath))
                    {
                        LogMessage($"Executing database migration from: {scriptPath}");
                        string script = File.ReadAllText(scriptPath);
                        context.Database.ExecuteSqlCommand(script);
                        LogMessage("Database script executed successfully.");
                    }
                    else
                    {
                        LogMessage($"Warning: SQL script not found at {scriptPath}. Skipping database update.", true);
                    }

                    context.SaveChanges();
                }
                // STEP 5: Update PC Info in Central DB
                LogMessage("Update PC Information...");
                if (operationFailed || !CustomerPCUpdate())
                {
                    return; // FAIL FAST
                }

                LogMessage($"Starting application: {newAppPath}");
                System.Diagnostics.Process.Start(newAppPath);

                LogMessage("Update completed successfully.");
            }
            catch (Exception ex)
            {
                LogMessage($"Unexpected error: {ex}", true);
                Console.WriteLine("Please press any key to exit.");
                Console.ReadKey();
            }
        }

        static bool ReadArguments(string[] args)
        {
            try
            {
                // Validate required arguments
                if (!int.TryParse(args[0], out customerPcUpdateId))
                {
                    LogMessage($"Customer PC Update Id (First Argument Value): '{args[0]}' must be a valid integer (customerPcUpdateId).", true);
                    return false;
                }

                tempPath = args[1].Replace("~", " ");
                installDirPath = args[2].Replace("~", " ");
                appName = args[3];

                // Validate values are not empty
                if (string.IsNullOrWhiteSpace(tempPath) || string.IsNullOrWhiteSpace(installDirPath) || string.IsNullOrWhiteSpace(appName))
                {
                    LogMessage("Invalid arguments: Temp Path, Install Dir Path and App Name cannot be empty.", true);
                    return false;
                }

                // Validate source folder exists
                if (!Directory.Exists(tempPath))
                {
                    LogMessage($"Temp Path does not exist: {tempPath}", true);
                    return false;
                }

                // Validate destination folder exists
                if (!Directory.Exists(installDirPath))
                {
                    LogMessage($"Install Directory does not exist: {installDirPath}", true);
                    return false;
                }

                LogMessage($"Arguments read successfully: " +
                    $"CustomerPCUpdateId={customerPcUpdateId}, TempPath={tempPath}, InstallDir={installDirPath}, AppName={appName}");
                return true;
            }
            catch (Exception ex)
            {
                LogMessage($"Error reading arguments: {ex.Message}", true);
                return false;
            }
        }

        static bool ArchiveCurrentVersion()
        {
            var model = new CustomerPCUpdateDetailModel
            {
                CustomerPCUpdate_Id = customerPcUpdateId,
                Action = AutoUpdaterSteps.ArchiveCurrentVersion.ToString(),
                StartedAt = DateTime.Now
            };

            try
            {
                // Validate install directory exists
                if (!Directory.Exists(installDirPath))
                {
                    throw new DirectoryNotFoundException($"Install directory not found: {installDirPath}");
                }

                DirectoryInfo di = new DirectoryInfo(tempPath);
                string archivePath = Path.Combine(di.Parent.FullName, $"Archive_{DateTime.Now.Ticks.ToString()}");
                Directory.CreateDirectory(archivePath);
                LogMessage($"Archiving current version to: {archivePath}");

                if (!CopyFolder(installDirPath, archivePath))
                {
                    throw new IOException($"Failed to copy current version to archive: {archivePath}");
                }
                archiveDirPath = archivePath;

                model.FinishedAt = DateTime.Now;
                model.IsSucceeded = true;
                LogMessage("Archive completed successfully.");
            }
            catch (Exception ex)
            {
                LogMessage($"Archive failed: {ex.Message}", true);
                model.IsSucceeded = false;
                model.Exception = ex.ToString();
                operationFailed = true;
            }
            finally 
            {
                CreateCustomerPCUpdateDetail(model);
            }

            return model.IsSucceeded.Value;
        }

        static bool DeleteCurrentVersion()
        {
            var model = new CustomerPCUpdateDetailModel
            {
                CustomerPCUpdate_Id = customerPcUpdateId,
                Action = AutoUpdaterSteps.DeleteCurrentVersion.ToString(),
                StartedAt = DateTime.Now
            };

            try
            {
                DirectoryInfo di = new DirectoryInfo(installDirPath);
                
                if (!di.Exists)
                {
                    throw new DirectoryNotFoundException($"Install directory not found: {installDirPath}");
                }

                LogMessage($"Deleting files in: {installDirPath}");

                // Delete files first
                foreach (FileInfo fi in di.GetFiles())
                {
                    try
                    {
                        fi.Delete();
                    }
                    catch (Exception ex)
                    {
                        LogMessage($"Warning: Failed to delete file {fi.FullName}: {ex.Message}");
                        // Continue with other files
                    }
                }

                // Delete subdirectories (except critical system directories)
                foreach (DirectoryInfo diSubDir in di.GetDirectories())
                {
                    // Skip critical directories that should never be deleted
                    if (diSubDir.Name == "Logs" || 
                        diSubDir.Name == "Labels" || 
                        diSubDir.Name == "AppData")
                    {
                        LogMessage($"Skipping protected directory: {diSubDir.Name}");
                        continue;
                    }

                    try
                    {
                        diSubDir.Delete(true);
                    }
                    catch (Exception ex)
                    {
                        LogMessage($"Warning: Failed to delete directory {diSubDir.FullName}: {ex.Message}");
                        // Continue with other directories
                    }
                }

                // Note: We don't delete the root directory itself, just its contents

                model.FinishedAt = DateTime.Now;
                model.IsSucceeded = true;
                LogMessage("Old version deleted successfully.");
            }
            catch (Exception ex)
            {
                LogMessage($"Delete current version failed: {ex.Message}", true);
                model.IsSucceeded = false;
                model.Exception = ex.ToString();
                operationFailed = true;
            }
            finally
            {
                CreateCustomerPCUpdateDetail(model);
            }

            return model.IsSucceeded.Value;
        }

        public static bool CopyFolder(string sourceDir, string destinationDir)
        {
            var model = new CustomerPCUpdateDetailModel
            {
                CustomerPCUpdate_Id = customerPcUpdateId,
                Action = AutoUpdaterSteps.CopyFolder.ToString(),
                StartedAt = DateTime.Now
            };

            try
            {
                if (!Directory.Exists(sourceDir))
                {
                    throw new DirectoryNotFoundException($"Source directory not found: {sourceDir}");
                }

                LogMessage($"Copying files from {sourceDir} to {destinationDir}");
                
                int dirCount = 0;
                int fileCount = 0;

                // Copy subdirectories
                foreach (string dirPath in Directory.GetDirectories(sourceDir, "*", SearchOption.AllDirectories))
                {
                    Directory.CreateDirectory(dirPath.Replace(sourceDir, destinationDir));
                    dirCount++;
                }

                // Copy files
                foreach (string filePath in Directory.GetFiles(sourceDir, "*.*", SearchOption.AllDirectories))
                {
                    string destinationFilePath = filePath.Replace(sourceDir, destinationDir);
                    File.Copy(filePath, destinationFilePath, true);
                    fileCount++;
                }

                LogMessage($"Copy completed: {dirCount} directories created, {fileCount} files copied.");

                model.FinishedAt = DateTime.Now;
                model.IsSucceeded = true;
            }
            catch (Exception ex)
            {
                LogMessage($"Copy folder failed: {ex.Message}", true);
                model.IsSucceeded = false;
                model.Exception = ex.ToString();
                operationFailed = true;
            }
            finally
            {
                CreateCustomerPCUpdateDetail(model);
            }
            return model.IsSucceeded.Value;
        }

        static bool CustomerPCUpdate()
        {
            try
            {
                var model = new CustomerPCUpdateModel
                {
                    Id = customerPcUpdateId,
                    IsRunning = false,
                    IsSucceeded = true,
                    Comments = "Successfully updated."
                };

                var httpClient = new HttpClient();
                string centralUrl = ConfigurationManager.AppSettings["EvlaViaCentralURL"];
                
                if (string.IsNullOrWhiteSpace(centralUrl))
                {
                    LogMessage("EvlaViaCentralURL configuration not found.", true);
                    return false;
                }

                LogMessage($"Sending update notification to: {centralUrl}");
                var response = httpClient.PostJson(centralUrl, "api/CustomerPCUpdateApi/CustomerPCUpdate", model);
                
                if (response != null && response.IsSucceeded)
                {
                    LogMessage("PC update notification sent successfully.");
                    return true;
                }
                else
                {
                    LogMessage($"PC update notification failed: {response?.Message ?? "No response"}", true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogMessage($"Customer PC update failed: {ex.Message}", true);
                operationFailed = true;
                return false;
            }
        }

        private static void CreateCustomerPCUpdateDetail(CustomerPCUpdateDetailModel model)
        {
            try
            {
                if (customerPcUpdateId == 0)
                {
                    LogMessage($"Log for {model.Action} cannot be created: Invalid customerPcUpdateId", true);
                    return;
                }
                
                var httpClient = new HttpClient();
                string centralUrl = ConfigurationManager.AppSettings["EvlaViaCentralURL"];
                
                if (string.IsNullOrWhiteSpace(centralUrl))
                {
                    LogMessage($"Cannot create update detail for {model.Action}: EvlaViaCentralURL not configured", true);
                    return;
                }
                
                var response = httpClient.PostJson(centralUrl, "api/CustomerPCUpdateApi/CreateDetail", model);
                
                if (response != null && response.IsSucceeded)
                {
                    LogMessage($"{model.Action} has been successfully completed.");
                }
                else
                {
                    LogMessage($"Failed to log {model.Action}: {response?.Message ?? "No response"}", true);
                }
            }
            catch (Exception ex)
            {
                LogMessage($"Exception while creating update detail for {model.Action}: {ex.Message}", true);
            }
        }
    }
}
