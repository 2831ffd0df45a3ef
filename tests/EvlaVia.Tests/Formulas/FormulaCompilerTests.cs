using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Expressions;
using EvlaVia.Formulas.Core;
using EvlaVia.Tests.Configuration;
using EvlaVia.UI.AppCode.Managers;
using EvlaVia.WPF.UserControls.Editor.Enums;
using Xunit;

namespace EvlaVia.Tests.Formulas
{
    /// <summary>
    /// The configured formulas compiled as the program does at start (Config.FormulaList and
    /// Config.EvlaViaClassList into Config.FormulasAssembly), run at a mapped field, their
    /// diagnostics and the editor's test run. EvlaViaDB is an SQLite file.
    /// </summary>
    [Collection("Config")]
    public class FormulaCompilerTests
    {
        // The shipped usings less the WPF namespaces, which Mono lacks; saved as the usings window does.
        private static void SaveUsingsWithoutWpf()
        {
            FormulaUsings.Save(FormulaUsings.Defaults.Where(p => !p.StartsWith("System.Windows") && !p.StartsWith("EvlaVia.WPF")));
        }

        // Saved as the formula editor saves a new formula (AddFormulaWindow.btnSave_Click): the formula with the category
        // chosen from the builder's list (one of the Action group makes it of type Action), then its documents.
        private static void AddFormula(string name, string text, FormulaDocument document = null, ActionFormulaType? actionCategory = null)
        {
            var formula = new Formula { FormulaType = (actionCategory == null ? FormulaType.UserDefined : FormulaType.Action).ToString(), FormulaCategoryType = actionCategory?.ToString(),
                IsEnabled = true, Name = name, FormulaText = text };
            new FormulaRepository().Insert(formula);
            var documents = document == null ? new List<FormulaDocument>() : new List<FormulaDocument> { document };
            documents.ForEach(p => p.Formula_Id = formula.Id);
            new FormulaDocumentRepository().DeleteDocumentsByFormulaId(formula.Id);
            new FormulaDocumentRepository().InsertAll(documents);
        }

        // The start's compile step (App.Startup): the user's formulas and classes (EvlaVia.Formulas.Core), then the Action formulas (EvlaVia.Expressions).
        private static void CompileAsAtStart()
        {
            new EvlaViaCompiler().CompileAndLoadAssembly(Config.FormulaList, Config.EvlaViaClassList);
            new EvlaVia.Expressions.Compilation.EvlaViaCompiler().CompileAndLoadAssembly(Config.FormulaList);
        }

        private static void AddClass(string name, string source)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.EvlaViaClasses.Add(new EvlaViaClass { ClassName = name, SourceCode = source, PCId = Config.License.CustomerPC.Id });
                context.SaveChanges();
            }
        }

        [Fact]
        public void TheFormulaSetCompilesAndAFieldMappedToAFormulaGetsItsResult()
        {
            EvlaViaDbFixture.NewDatabase();
            SaveUsingsWithoutWpf();
            AddClass("Carriers", "public static class Carriers { public static string Code(string carrier) { return carrier.ToUpper(); } }");
            AddFormula("Ship Via Code", "result = Prefix() + \"-\" + Carriers.Code(shipRequest.ShipTo.Company);",
                new FormulaDocument { DocumentName = "Helpers", DocumentText = "string Prefix() { return \"SV\"; }" });
            Config.LoadSettings();

            CompileAsAtStart();

            Assert.False(Config.FormulasCompilationFailed);
            var shipRequest = new ShipRequest { ShipTo = new ShipTo { Company = "acme" } };
            Assert.Equal("SV-ACME", FormulaHelper.GetStringResult("formula.Ship Via Code", shipRequest, null));
        }

        // A closing formula saved by the editor with the Action category UIClosing, compiled at start (EvlaVia.Expressions) beside the
        // user's formulas, runs when the program exits.
        [Fact]
        public void AnActionFormulaSavedByTheEditorRunsAtProgramExitAndTheUsersFormulasStayLoaded()
        {
            EvlaViaDbFixture.NewDatabase();
            SaveUsingsWithoutWpf();
            var exitFile = Path.Combine(Path.GetTempPath(), "evlavia-exit-" + Guid.NewGuid().ToString("N") + ".txt");
            AddFormula("Ship Via Code", "result = \"SV\";");
            AddFormula("Close Out", "System.IO.File.WriteAllText(@\"" + exitFile + "\", \"closed\");", actionCategory: ActionFormulaType.UIClosing);
            Config.LoadSettings();
            CompileAsAtStart();

            new ProgramExitManager().ExecuteProgramExitFormulas(new BackgroundWorker { WorkerReportsProgress = true });

            Assert.Equal("closed", File.ReadAllText(exitFile));
            Assert.Equal("SV", FormulaHelper.GetStringResult("formula.Ship Via Code", new ShipRequest()));
            // The builder lists it among the user's formulas of the Action group.
            Assert.Contains(new FormulaRepository().GetByCategoryId("Action", "All", FormulaType.UserDefined.ToString(), "", false, "Name asc"), p => p.Name == "Close Out");
        }
        [Fact]
        public void AFormulaWithAnErrorIsReportedAtThePartAndLineWritten()
        {
            EvlaViaDbFixture.NewDatabase();
            SaveUsingsWithoutWpf();
            AddFormula("Good", "result = 1;");
            AddFormula("Weight Total", "var total = 0;\r\ntotal += missingWeight;\r\nresult = total;",
                new FormulaDocument { DocumentName = "Helpers", DocumentText = "int Twice(int x)\r\n{\r\n    return x * two;\r\n}" });
            Config.LoadSettings();

            var groups = new EvlaViaCompiler().GetDiagnostics(Config.FormulaList, Config.EvlaViaClassList);

            var group = Assert.Single(groups);
            Assert.Equal("Weight Total", group.Name);
            Assert.Equal(2, group.ErrorCount);
            Assert.Contains(group.Diagnostics, p => p.Severity == ErrorSeverity.Error && p.Code == "CS0103" && p.Location == "Main, line 2");
            Assert.Contains(group.Diagnostics, p => p.Severity == ErrorSeverity.Error && p.Code == "CS0103" && p.Location == "Helpers, line 3");

            // Compiled for the program, the same set fails and leaves the loaded formulas in place.
            new EvlaViaCompiler().CompileAndLoadAssembly(Config.FormulaList, Config.EvlaViaClassList);
            Assert.True(Config.FormulasCompilationFailed);
        }

        [Fact]
        public void TheTestRunnerRunsTheEditorsFormulaAndReportsWhatItThrows()
        {
            EvlaViaDbFixture.NewDatabase();
            SaveUsingsWithoutWpf();
            var compiler = new EvlaViaCompiler();
            var shipRequest = new ShipRequest { ShipTo = new ShipTo { Company = "acme" } };

            var passed = new FormulaTestRunner().Run(EditorSource(compiler, "result = Carriers.Code(shipRequest.ShipTo.Company);"),
                new List<string> { "public static class Carriers { public static string Code(string carrier) { return carrier.ToUpper(); } }" }, shipRequest, null);
            var failed = new FormulaTestRunner().Run(EditorSource(compiler, "throw new InvalidOperationException(\"no rate\");"), null, shipRequest, null);
            var notCompiled = new FormulaTestRunner().Run(EditorSource(compiler, "result = rate;"), null, shipRequest, null);

            Assert.True(passed.IsSuccessful);
            Assert.Equal("ACME", passed.Result);
            Assert.False(failed.IsSuccessful);
            Assert.StartsWith("System.InvalidOperationException: no rate", failed.ErrorMessage);
            Assert.False(notCompiled.IsSuccessful);
            Assert.Contains("CS0103", notCompiled.ErrorMessage);
        }

        private static string EditorSource(EvlaViaCompiler compiler, string body)
        {
            return compiler.GenerateFormulaSource(EvlaViaCompiler.EditorFormulaClassName, new FormulaPart(EvlaViaCompiler.MainPartName, body), new List<FormulaPart>()).Text;
        }
    }
}
