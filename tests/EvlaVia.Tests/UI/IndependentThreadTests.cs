using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Formulas.Core;
using EvlaVia.Tests.Configuration;
using EvlaVia.UI.AppCode.Managers;
using Xunit;

namespace EvlaVia.Tests.UI
{
    [Collection("Config")]
    public class IndependentThreadTests
    {
        private static readonly string RunsFile = Path.Combine(Path.GetTempPath(), "evlavia-independent-" + Guid.NewGuid().ToString("N") + ".txt");

        // Independent thread formulas as a user writes them (each notes its run), compiled as at start (no WPF usings
        // under Mono); the tasks are the scheduled ones the workstation hands to the manager.
        private static List<IndependentThread> NewTasks(params IndependentThread[] tasks)
        {
            EvlaViaDbFixture.NewDatabase();
            File.Delete(RunsFile);
            FormulaUsings.Save(FormulaUsings.Defaults.Where(p => !p.StartsWith("System.Windows") && !p.StartsWith("EvlaVia.WPF")));
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (var task in tasks)
                    context.Formulas.Add(new Formula { Name = task.FormulaName, FormulaText = "System.IO.File.AppendAllText(@\"" + RunsFile + "\", \"" + task.FormulaName + "\\n\");", FormulaType = "UserDefined", IsEnabled = true, PCId = Config.License.CustomerPC.Id, FormulaDocuments = new List<FormulaDocument>() });
                context.SaveChanges();
            }
            Config.LoadSettings();
            new EvlaViaCompiler().CompileAndLoadAssembly(Config.FormulaList, Config.EvlaViaClassList);
            Assert.False(Config.FormulasCompilationFailed);
            Config.CancelIndependentThreadFormula = new AutoResetEvent(false);
            return tasks.ToList();
        }

        private static IndependentThread Task(string formula, int seconds)
        {
            return new IndependentThread { FormulaName = formula, Interval = "Secs", IntervalInHrsMins = seconds, StartTime = "12:00:00 AM", EndedTime = "11:59:59 PM", IsScheduled = true };
        }

        private static int Runs(string formula)
        {
            return File.Exists(RunsFile) ? File.ReadAllLines(RunsFile).Count(p => p == formula) : 0;
        }

        // The workstation starts the scheduled tasks: each formula runs on its interval until the manager is stopped.
        [Fact]
        public void AScheduledFormulaRunsOnItsIntervalUntilStopped()
        {
            IndependentThreadManager.StartIndependentThread(null, NewTasks(Task("Poll Orders", 1)));
            for (int i = 0; i < 50 && Runs("Poll Orders") < 2; i++) Thread.Sleep(100);
            IndependentThreadManager.Stop();
            Thread.Sleep(300);
            int runs = Runs("Poll Orders");

            Thread.Sleep(1500);

            Assert.Equal(2, runs);
            Assert.Equal(runs, Runs("Poll Orders"));
        }

        // A task whose time window has not opened yet runs once it opens, and a task that ran waits its own interval,
        // not the shortest one.
        [Fact]
        public void ATaskWaitsForItsWindowAndForItsOwnInterval()
        {
            var tasks = NewTasks(Task("Later", 1), Task("Every Three", 3));
            tasks[0].StartTime = DateTime.Now.AddSeconds(2).ToString("hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
            IndependentThreadManager.StartIndependentThread(null, tasks);

            Thread.Sleep(6500);
            IndependentThreadManager.Stop();

            Assert.True(Runs("Later") >= 2, "Later ran " + Runs("Later") + " times");
            Assert.InRange(Runs("Every Three"), 1, 2);
        }
    }
}
