using EvlaVia.Stubs.Central;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace EvlaVia.Tests.AutoUpdater
{
    // Runs EvlaVia.AutoUpdater.exe as EvlaVia.UI starts it (customerPcUpdateId tempPath installDirPath appName, spaces as ~),
    // from its own folder with its app.config pointing EvlaViaCentralURL at the central stand-in.
    public class AutoUpdaterRunTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "evlavia au " + Guid.NewGuid().ToString("N"));
        private readonly string updater;
        private readonly string temp;
        private readonly string install;

        public AutoUpdaterRunTests()
        {
            updater = Directory.CreateDirectory(Path.Combine(root, "AutoUpdater")).FullName;
            temp = Path.Combine(updater, "Temp");
            install = Path.Combine(root, "Evla Via");

            Write(Path.Combine(temp, "EvlaVia.UI.exe"), "new");
            Write(Path.Combine(temp, "Reports", "Label.rpt"), "new report");
            Write(Path.Combine(install, "EvlaVia.UI.exe"), "old");
            Write(Path.Combine(install, "Reports", "Old.rpt"), "old report");
            Write(Path.Combine(install, "Logs", "Log.txt"), "log");
            Write(Path.Combine(install, "Labels", "1Z999.png"), "label");
            Write(Path.Combine(install, "AppData", "License.dat"), "licence");
        }

        [Fact]
        public void ReplacesTheInstallReportsEachStepAndStopsAtEvlaViaDB()
        {
            var central = new EvlaViaCentralStub();
            using (central.Start())
            {
                string log = Run(central.BaseUrl, "7", temp.Replace(" ", "~"), install.Replace(" ", "~"), "EvlaVia.UI.exe");

                var archive = Directory.GetDirectories(updater, "Archive_*").Single();
                Assert.Equal("old", File.ReadAllText(Path.Combine(archive, "EvlaVia.UI.exe")));
                Assert.Equal("old report", File.ReadAllText(Path.Combine(archive, "Reports", "Old.rpt")));

                Assert.Equal("new", File.ReadAllText(Path.Combine(install, "EvlaVia.UI.exe")));
                Assert.Equal(new[] { "Label.rpt" }, Directory.GetFiles(Path.Combine(install, "Reports")).Select(Path.GetFileName));
                Assert.Equal("log", File.ReadAllText(Path.Combine(install, "Logs", "Log.txt")));
                Assert.Equal("label", File.ReadAllText(Path.Combine(install, "Labels", "1Z999.png")));
                Assert.Equal("licence", File.ReadAllText(Path.Combine(install, "AppData", "License.dat")));
                Assert.False(Directory.Exists(temp));

                // The archive's own copy reports as the copy step before the archive step.
                Assert.Equal(new[] { "CopyFolder", "ArchiveCurrentVersion", "DeleteCurrentVersion", "CopyFolder" },
                    central.CustomerPCUpdateDetails.Select(d => (string)d["Action"]));
                Assert.All(central.CustomerPCUpdateDetails, d => Assert.True((bool)d["IsSucceeded"] && (int)d["CustomerPCUpdate_Id"] == 7));

                // No licence is loaded here, so EvlaViaDB has no connection: the run ends before the update is reported
                // to Central as succeeded and before the new version starts.
                Assert.Empty(central.CustomerPCUpdates);
                string end = log.Substring(log.IndexOf("Launching Application..."));
                Assert.Contains("ERROR: Unexpected error", end);
                Assert.Contains("EvlaViaDBContext", end);
                Assert.DoesNotContain("Starting application", log);
            }
        }

        [Fact]
        public void TooFewArgumentsChangeNothing()
        {
            var central = new EvlaViaCentralStub();
            using (central.Start())
            {
                string log = Run(central.BaseUrl, "7", temp, install);

                Assert.Contains("Invalid arguments", log);
                Assert.Equal("old", File.ReadAllText(Path.Combine(install, "EvlaVia.UI.exe")));
                Assert.True(Directory.Exists(temp));
                Assert.Empty(Directory.GetDirectories(updater, "Archive_*"));
                Assert.Empty(central.CustomerPCUpdateDetails);
            }
        }

        // Starts the updater under Mono with its assemblies found in the test's folder; returns its log file.
        private string Run(string centralUrl, params string[] args)
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EvlaVia.AutoUpdater.exe"), Path.Combine(updater, "EvlaVia.AutoUpdater.exe"));
            File.WriteAllText(Path.Combine(updater, "EvlaVia.AutoUpdater.exe.config"), "<?xml version=\"1.0\"?><configuration><appSettings>"
                + "<add key=\"EvlaViaCentralURL\" value=\"" + centralUrl + "\" /></appSettings></configuration>");

            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(updater, "EvlaVia.AutoUpdater.exe") + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            start.EnvironmentVariables["MONO_PATH"] = AppDomain.CurrentDomain.BaseDirectory;
            using (var process = Process.Start(start))
            {
                process.StandardInput.Close();
                process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
            }

            return File.ReadAllText(Directory.GetFiles(updater, "AutoUpdater_*.log").Single());
        }

        private static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }
    }
}
