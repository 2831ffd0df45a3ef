using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using System.Data.Entity;
using System.Data.SqlClient;
using Microsoft.CSharp.RuntimeBinder;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers.Library;
using EvlaVia.Configuration.Entities;
using System.IO;
using System.Linq;
using EvlaVia.CarrierApi.FedEx;
using EvlaVia.CarrierApi.UPS;
using EvlaVia.CarrierApi;
using EvlaVia.CarrierApi.USPS;
using EvlaVia.CarrierApi.FirstMileAPI.APIService;
using EvlaVia.CarrierApi.PurolatorC;
using EvlaVia.CarrierApi.Common;
using EvlaVia.WPF.UserControls.Prompts;
using System.Windows.Controls;
using Microsoft.VisualBasic;
using System.Security;
using System.Runtime.Serialization.Formatters.Soap;
using System.Web.Services;
using EvlaVia.Helpers;
using System.Text.RegularExpressions;
using EvlaVia.Configuration;
using System.Collections.Immutable;

namespace EvlaVia.Expressions.Compilation
{
    public class EvlaViaCompiler
    {
        private readonly string appPath = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string ScriptTemplate =
        #region Script Skeleton
                            @"using EvlaVia.Configuration.Entities;
using AutoMapper;
using System;
using System.Windows;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using EvlaVia.Configuration;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Helpers.Library;
using System.Dynamic;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Soap;
using System.Web.Services;
using System.IO.Compression;
using EvlaVia.CarrierApi;
using EvlaVia.CarrierApi.UPS;
using EvlaVia.CarrierApi.FedEx;
using EvlaVia.CarrierApi.USPS;
using EvlaVia.CarrierApi.PurolatorC;
using EvlaVia.CarrierApi.Common;
using EvlaVia.Configuration.Entities.Partials.Extensions;
using System.Drawing;
using System.Windows.Controls;
namespace EvlaVia.Formulas
{
    public class [FormulaClass]
    {
        ShipRequest shipRequest;
        ShipResult shipResult;
        dynamic result;[StartupTemplate]
        public dynamic Execute(ShipRequest shipRequest, ShipResult shipResult)
        {
            this.shipRequest = shipRequest;
            this.shipResult = shipResult;
            DoExecute();
            return result;
        }
        private void DoExecute()
        {
            [SourceCode]
        }
        [AdditionalScripts]
    }
}";
        #endregion
        private CSharpCompilation _compilation;
        // The Action formulas' assembly, kept beside Config.FormulasAssembly (the formulas EvlaVia.Formulas.Core compiles), where FormulaInvoker looks next.
        public static Assembly ActionFormulasAssembly { get; private set; }
        public void CompileAndLoadAssembly(List<Formula> formulas)
        {
            if (formulas == null) return;
            List<Formula> formulasToCompile = formulas.Where(p => (p.IsEnabled == true || p.IsEnabled == null) && p.FormulaType == FormulaType.Action.ToString()).ToList();
            if (formulasToCompile.Count < 1) return;
            try
            {
                CreateCompilation(formulasToCompile);
                CompileAndLoadAssembly();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("EvlaVia Formulas Compilation : " + Environment.NewLine + ex.ToString(), "", MethodBase.GetCurrentMethod().Name);
            }
        }
        private void CreateCompilation(List<Formula> formulas)
        {
            List<SyntaxTree> syntaxTrees = new List<SyntaxTree> { };
            foreach (Formula f in formulas)
            {
                string formulaClassName = SLLib.GetLettersOnly(f.Name) + f.Id.ToString();
                string scriptText = EvlaViaCompiler.ScriptTemplate;
                scriptText = scriptText.Replace("[FormulaClass]", formulaClassName);
                scriptText = scriptText.Replace("[StartupTemplate]", "");
                scriptText = scriptText.Replace("[SourceCode]", f.FormulaText);
                string additionalScripts = string.Empty;
                foreach (FormulaDocument fd in f.FormulaDocuments)
                {
                    if (fd.DocumentType == FormulaDocumentType.Utility.ToString())
                    {
                        additionalScripts += fd.DocumentText;
                    }
                    else
                    {
                        additionalScripts += fd.DocumentText;
                    }
                }
                scriptText = scriptText.Replace("[AdditionalScripts]", additionalScripts);
                // Where WPF is absent (Mono) its namespace is left out with its reference; on Windows the template stays whole.
                if (WpfReference(() => typeof(System.Windows.Controls.TextBox)) == null) scriptText = scriptText.Replace("using System.Windows.Controls;", "");
                SyntaxTree syntax = CSharpSyntaxTree.ParseText(scriptText);
                syntaxTrees.Add(syntax);
            }
            string assemblyName = Guid.NewGuid().ToString();
            MetadataReference[] reference = GetAssemblyReferences();
            var compilation = CSharpCompilation.Create(assemblyName,
                syntaxTrees.ToArray(),
                reference,
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
            _compilation = compilation;
        }

        public static MetadataReference[] GetAssemblyReferences()
        {
            MetadataReference[] reference =
            {
                MetadataReference.CreateFromFile(typeof(object).GetTypeInfo().Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.Web.HttpContext).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.Linq.Enumerable).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.Dynamic.DynamicObject).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.Dynamic.ExpandoObject).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.Text.RegularExpressions.Regex).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(RuntimeBinderException).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(SLLib).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(ReportType).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(RateManager).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(EvlaVia.CarrierApi.UPS.V1.UpsRates).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(DhlWebApiClient).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(EvlaVia.CarrierApi.FedEx.V1.FedexRatesApi).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(EvlaVia.CarrierApi.USPS.V1.UspsRates).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(PurolatorTrack).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(ProviderAbstract).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.Data.DataTable).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.Data.Entity.DbContext).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(Interaction).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(SqlConnection).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.Data.SQLite.SQLiteConnection).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.ComponentModel.TypeConverter).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.Windows.Forms.Form).Assembly.Location),
                WpfReference(() => typeof(System.Windows.Controls.TextBox)),
                WpfReference(() => typeof(System.Windows.Application)),
                MetadataReference.CreateFromFile(typeof(System.Drawing.Bitmap).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.Xml.Formatting).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(Interaction).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.Xml.Linq.Extensions).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.Data.DataColumn).Assembly.Location),
                WpfReference(() => typeof(EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox)),
                MetadataReference.CreateFromFile(typeof(System.Configuration.Configuration).Assembly.Location),

                MetadataReference.CreateFromFile(typeof(System.Reflection.AmbiguousMatchException).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(SecurityState).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(SoapFormatter).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(WebService).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.IO.Compression.ZipFile).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.Drawing.Printing.PaperSource).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(EvlaVia.Configuration.Entities.Parcel).Assembly.Location),
                WpfReference(() => typeof(System.Windows.Threading.DispatcherObject)),
                WpfReference(() => typeof(System.Windows.UIElement)),
                MetadataReference.CreateFromFile(typeof(System.ServiceModel.BasicHttpBinding).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(System.Drawing.Printing.PrintDocument).Assembly.Location),
                MetadataReference.CreateFromFile(typeof(AutoMapper.Configuration.MappingExpression).Assembly.Location),
            };
            return reference.Where(p => p != null).ToArray();
        }

        // A WPF reference loads on its own: where WPF is absent (Mono) it is left out (null), on Windows it is kept.
        private static MetadataReference WpfReference(Func<Type> anchor)
        {
            try { return MetadataReference.CreateFromFile(anchor().Assembly.Location); } catch { return null; }
        }
        private void CompileAndLoadAssembly()
        {
            using (var ms = new MemoryStream())
            {
                var result = _compilation.Emit(ms);

                ThrowExceptionIfCompilationFailure(result);

                ms.Seek(0, SeekOrigin.Begin);
                ActionFormulasAssembly = Assembly.Load(ms.ToArray());
            }
        }

        private void ThrowExceptionIfCompilationFailure(Microsoft.CodeAnalysis.Emit.EmitResult result)
        {
            if (result.Success) return;

            List<Diagnostic> failures = result.Diagnostics.Where(diagnostic => diagnostic.IsWarningAsError || diagnostic.Severity == DiagnosticSeverity.Error).ToList();
            if (failures == null)
                throw new Exception("Compilation failed, with an unknown error");
            string _Error = string.Empty;

            foreach (Diagnostic diagnostic in failures)
            {
                SemanticModel model = _compilation.GetSemanticModel(diagnostic.Location.SourceTree);

                //to get formula or script name
                string FormulaName = diagnostic.Location.SourceTree.GetRoot().
                    DescendantNodes().OfType<ClassDeclarationSyntax>().
                    First().Identifier.ToString();

                string ID = diagnostic.Id;
                string Message = diagnostic.GetMessage();

                _Error += Environment.NewLine + "FormulaName : " + FormulaName + Environment.NewLine + ID + ": " + Message + ";";
            }
            throw new Exception("Compilation failed, with following error(s): " + _Error);
        }
    }
}
