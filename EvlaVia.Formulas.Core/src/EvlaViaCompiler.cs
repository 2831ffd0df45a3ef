using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Library;
using EvlaVia.WPF.UserControls.Editor.Enums;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.Emit;
using Microsoft.CSharp.RuntimeBinder;
using EvlaVia.WPF.UserControls;

namespace EvlaVia.Formulas.Core
{
    public class EvlaViaCompiler
    {
        //variables
        private CSharpCompilation _compilation;
        private readonly List<string> _usings;

        //Constants
        public const string MainPartName = "Main";

        #region Constructors
        //empty constructor
        public EvlaViaCompiler() : this(null)
        {
        }

        //for the api, there is a possibility to send usings as parameter
        public EvlaViaCompiler(IEnumerable<string> usings)
        {
            _usings = usings == null ? FormulaUsings.GetAll() : usings.ToList();
        }
        #endregion

        #region Build Compilation
        public static List<Formula> GetActiveFormulas(List<Formula> formulas)
        {
            if (formulas == null)
            {
                return new List<Formula>();
            }

            return formulas
                .Where(p => ((p.IsEnabled ?? true) && p.FormulaType == FormulaType.UserDefined.ToString()))
                .ToList();
        }

        public void CompileAndLoadAssembly(List<Formula> formulas, List<EvlaViaClass> slClasses)
        {
            if (formulas == null)
            {
                return;
            }

            var activeFormulas = GetActiveFormulas(formulas);

            if (activeFormulas.Count < 1)
            {
                lock (_loadLock)
                {
                    Config.FormulasAssembly = null;
                    Config.FormulasCompilationFailed = false;
                    _loadedFingerprint = null;
                }
                return;
            }

            try
            {
                var generatedUnits = GenerateUnits(activeFormulas, slClasses);

                // The source set is keyed on a fingerprint, so identical formula sets reuse the
                // already loaded assembly instead of being recompiled.
                var fingerprint = Fingerprint(generatedUnits) + "|" + FormulaPackages.GetFingerprint();

                lock (_loadLock)
                {
                    if (Config.FormulasAssembly != null && fingerprint == _loadedFingerprint)
                    {
                        Config.FormulasCompilationFailed = false;
                        return;
                    }

                    _namesByTree.Clear();
                    var syntaxTrees = new List<SyntaxTree>();
                    foreach (var unit in generatedUnits)
                    {
                        var syntaxTree = CSharpSyntaxTree.ParseText(unit.Source.Text);
                        _namesByTree[syntaxTree] = unit.Name;
                        syntaxTrees.Add(syntaxTree);
                    }

                    _compilation = CreateCompilation(syntaxTrees);
                    CompileAndLoadAssembly();
                    _loadedFingerprint = fingerprint;
                    Config.FormulasCompilationFailed = false;
                }
            }
            catch (Exception ex)
            {
                Config.FormulasCompilationFailed = true;
                _loadedFingerprint = null;
                LogHelper.LogMessage("EvlaVia Formulas Compilation : " + Environment.NewLine + ex, "", "CompileAndLoadAssembly");
            }
        }

        private List<GeneratedUnit> GenerateUnits(List<Formula> formulas, List<EvlaViaClass> slClasses)
        {
            var units = new List<GeneratedUnit>();

            foreach (var formula in formulas)
            {
                units.Add(new GeneratedUnit
                {
                    Name = formula.Name,
                    Source = GenerateFormulaSource(formula)
                });
            }

            foreach (var item in slClasses ?? new List<EvlaViaClass>())
            {
                units.Add(new GeneratedUnit
                {
                    Name = item.ClassName,
                    Source = GenerateClassSource(item.SourceCode)
                });
            }

            return units;
        }

        private static string Fingerprint(List<GeneratedUnit> units)
        {
            using (var sha = SHA256.Create())
            {
                var text = new StringBuilder();
                foreach (var unit in units)
                {
                    text.Append(unit.Name).Append('\0').Append(unit.Source.Text).Append('\0');
                }

                return BitConverter.ToString(
                    sha.ComputeHash(Encoding.UTF8.GetBytes(text.ToString())));
            }
        }

        private CSharpCompilation CreateCompilation(List<SyntaxTree> syntaxTrees)
        {
            var assemblyName = Guid.NewGuid().ToString();
            var references = GetAssemblyReferences();

            var compilation = CSharpCompilation.Create(assemblyName, syntaxTrees.ToArray(), references, CreateCompilationOptions());

            return compilation;
        }

        private static CSharpCompilationOptions CreateCompilationOptions()
        {
            var specificOptions = new Dictionary<string, ReportDiagnostic> { { "CS0105", ReportDiagnostic.Suppress } };

            return new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary)
                                .WithSpecificDiagnosticOptions(specificOptions);
        }

        public FormulaSource GenerateFormulaSource(Formula formula)
        {
            var className = SLLib.GetLettersOnly(formula.Name) + formula.Id;

            var body = new FormulaPart(MainPartName, formula.FormulaText);

            return GenerateFormulaSource(className, body, GetDocumentParts(formula));
        }

        public FormulaSource GenerateFormulaSource(string className, FormulaPart body, IList<FormulaPart> additionalScripts)
        {
            return FormulaSourceGenerator.GenerateFormula(className, body, null, additionalScripts, _usings);
        }

        public FormulaSource GenerateClassSource(string classSourceCode)
        {
            return GenerateClassSource(new FormulaPart("Class", classSourceCode));
        }

        public FormulaSource GenerateClassSource(FormulaPart classSource)
        {
            return FormulaSourceGenerator.GenerateClass(classSource, _usings);
        }

        private static List<FormulaPart> GetDocumentParts(Formula formula)
        {
            var parts = new List<FormulaPart>();
            if (formula.FormulaDocuments == null)
            {
                return parts;
            }

            var i = 0;
            foreach (var doc in formula.FormulaDocuments)
            {
                parts.Add(new FormulaPart("document" + i, doc.DocumentName, doc.DocumentText));
                i++;
            }

            return parts;
        }

        public Assembly CompileFormula(string formulaSourceCode, List<string> classSourceCodes, out string compilationErrors)
        {
            compilationErrors = string.Empty;

            try
            {
                _compilation = CreateFormulaCompilation(formulaSourceCode, classSourceCodes);
                using (var ms = new MemoryStream())
                {
                    var result = _compilation.Emit(ms);
                    ThrowExceptionIfCompilationFailure(result);

                    ms.Seek(0, SeekOrigin.Begin);
                    return Assembly.Load(ms.ToArray());
                }
            }
            catch (Exception ex)
            {
                compilationErrors = ex.Message;
                LogHelper.LogMessage("EvlaVia Formula Compilation : " + Environment.NewLine + ex, "", "CompileFormula");
                return null;
            }
        }

        private CSharpCompilation CreateFormulaCompilation(string formulaSourceCode, List<string> classSourceCodes)
        {
            var syntaxTrees = new List<SyntaxTree>();
            _namesByTree.Clear();

            syntaxTrees.Add(CSharpSyntaxTree.ParseText(formulaSourceCode));

            foreach (var code in classSourceCodes ?? new List<string>())
            {
                syntaxTrees.Add(CSharpSyntaxTree.ParseText(GenerateClassSource(code).Text));
            }

            return CreateCompilation(syntaxTrees);
        }

        public List<FormulaDiagnosticGroup> GetDiagnostics(List<Formula> formulas, List<EvlaViaClass> slClasses)
        {
            var groups = new List<FormulaDiagnosticGroup>();

            if (formulas == null || formulas.Count < 1)
            {
                return groups;
            }

            try
            {
                var syntaxTrees = new List<SyntaxTree>();
                var unitsByTree = new Dictionary<SyntaxTree, SourceUnit>();

                foreach (var formula in formulas)
                {
                    var source = GenerateFormulaSource(formula);
                    var group = new FormulaDiagnosticGroup
                    {
                        Id = formula.Id,
                        Name = formula.Name,
                        SourceType = "Formula"
                    };

                    var sourceUnit = CreateSourceUnit(source, group);
                    unitsByTree[sourceUnit.SyntaxTree] = sourceUnit;
                    syntaxTrees.Add(sourceUnit.SyntaxTree);
                }

                foreach (var item in slClasses ?? new List<EvlaViaClass>())
                {
                    var source = GenerateClassSource(new FormulaPart(item.ClassName, item.SourceCode));
                    var group = new FormulaDiagnosticGroup
                    {
                        Id = item.Id,
                        Name = item.ClassName,
                        SourceType = "Class"
                    };

                    var sourceUnit = CreateSourceUnit(source, group);
                    unitsByTree[sourceUnit.SyntaxTree] = sourceUnit;
                    syntaxTrees.Add(sourceUnit.SyntaxTree);
                }

                var compilation = CreateCompilation(syntaxTrees);
                foreach (var diagnostic in compilation.GetDiagnostics())
                {
                    ErrorSeverity severity;
                    if (diagnostic.IsWarningAsError || diagnostic.Severity == DiagnosticSeverity.Error)
                    {
                        severity = ErrorSeverity.Error;
                    }
                    else if (diagnostic.Severity == DiagnosticSeverity.Warning)
                    {
                        severity = ErrorSeverity.Warning;
                    }
                    else
                    {
                        continue;
                    }

                    SourceUnit unit;
                    if (diagnostic.Location.SourceTree == null || !unitsByTree.TryGetValue(diagnostic.Location.SourceTree, out unit))
                    {
                        continue;
                    }

                    var generatedLine = diagnostic.Location.GetMappedLineSpan().Span.Start.Line;
                    var section = unit.Source.FindByGeneratedLine(generatedLine);

                    unit.Group.Diagnostics.Add(new FormulaDiagnostic
                    {
                        Severity = severity,
                        Code = diagnostic.Id,
                        Description = diagnostic.GetMessage(),
                        SourceName = section == null ? string.Empty : section.Name,
                        Line = section == null ? 0 : unit.Source.ToSourceLine(section, generatedLine)
                    });
                }

                groups = unitsByTree.Values
                    .Select(p => p.Group)
                    .Where(p => p.Diagnostics.Count > 0)
                    .OrderByDescending(p => p.ErrorCount)
                    .ThenBy(p => p.Name)
                    .ToList();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("EvlaVia Formulas Diagnostics : " + Environment.NewLine + ex, "", "GetDiagnostics");
            }

            return groups;
        }

        private SourceUnit CreateSourceUnit(FormulaSource source, FormulaDiagnosticGroup group)
        {
            var syntaxTree = CSharpSyntaxTree.ParseText(source.Text);
            return new SourceUnit
            {
                SyntaxTree = syntaxTree,
                Source = source,
                Group = group
            };
        }

        #endregion

        public static readonly string EditorFormulaClassName = "EvlaViaFormula";
        //FormulaAssemblyReferences
        #region FormulaAssemblyReferences

        private static readonly Type[] AnchorTypes = new[]
                        {
                            //AppDomain.CurrentDomain.BaseDirectory assemblies
                            typeof(object),
                            typeof(System.Web.HttpContext),
                            typeof(System.Linq.Enumerable),
                            typeof(System.Dynamic.DynamicObject),
                            typeof(System.Dynamic.ExpandoObject),
                            typeof(System.Text.RegularExpressions.Regex),
                            typeof(CSharpArgumentInfo),

                            //EvlaViaCommonUserControls refs
                            typeof(Acclaim.Library.AcclaimOrderManager),
                            typeof(EvlaVia.Expressions.FormulaHelper),
                            typeof(EvlaVia.Helpers.Library.SLLib),
                            typeof(EvlaVia.Library.OrderGetter),
                            typeof(Prinetra.Library.PrinetraOrderManager),
                            typeof(SLC.Library.Repository.ShipmentInformationRepository),
                            typeof(Syspro.Library.SysproManager),
                            typeof(Syteline.Library.SytelineOrderManager),
                            WpfAnchor(() => typeof(WPF.UserControls.CircularProgressBar)),

                            //evlaVia library refs
                            typeof(ReportType),

                            //Carrier Api refs
                            typeof(CarrierApi.RateManager),
                            typeof(CarrierApi.UPS.V1.UpsRates),
                            typeof(CarrierApi.FirstMileAPI.APIService.DhlWebApiClient),
                            typeof(CarrierApi.FedEx.V1.FedexRatesApi),
                            typeof(CarrierApi.USPS.V1.UspsOauth),
                            typeof(CarrierApi.PurolatorC.PurolatorTrack),
                            typeof(CarrierApi.DhlEcommerce.DhlLabelApi),
                            typeof(CarrierApi.Amazon.Models.GetShippingLabelPNG),
                            typeof(CarrierApi.Common.ProviderAbstract),

                            //evlavia configuration refs
                            typeof(Configuration.Entities.Parcel),

                            //system refs
                            typeof(System.Data.DataTable),
                            typeof(System.Data.Entity.DbContext),
                            typeof(Microsoft.VisualBasic.Interaction),
                            typeof(System.Data.SqlClient.SqlConnection),
                            typeof(System.Data.SQLite.SQLiteConnection),
                            typeof(System.Net.Http.HttpClient),
                            typeof(System.ComponentModel.TypeConverter),
                            typeof(System.Windows.Forms.Form),
                            WpfAnchor(() => typeof(System.Windows.Controls.TextBox)),
                            WpfAnchor(() => typeof(System.Windows.Application)),
                            typeof(System.Drawing.Bitmap),
                            typeof(System.Xml.Formatting),
                            typeof(System.Xml.Linq.Extensions),
                            typeof(System.Data.DataColumn),
                            typeof(System.Configuration.Configuration),                            
                            typeof(System.Reflection.AmbiguousMatchException),
                            typeof(System.Security.SecurityState),
                            typeof(System.Runtime.Serialization.XmlObjectSerializer),
                            typeof(System.Runtime.Serialization.Formatters.Soap.SoapFormatter),
                            typeof(System.Web.Services.WebService),
                            typeof(System.IO.Compression.ZipFile),

                            //PresentationFramework refs
                            typeof(System.Drawing.Printing.PaperSource),
                            WpfAnchor(() => typeof(System.Windows.Threading.DispatcherObject)),
                            WpfAnchor(() => typeof(System.Windows.UIElement)),

                            //Other
                            typeof(System.ServiceModel.BasicHttpBinding),
                            typeof(System.Drawing.Printing.PrintDocument),
                            typeof(AutoMapper.Configuration.MappingExpression),
                            typeof(Newtonsoft.Json.JsonSerializer),
                            WpfAnchor(() => typeof(Microsoft.Web.WebView2.Wpf.WebView2)),
                            typeof(Microsoft.Web.WebView2.Core.CoreWebView2),
                        };

        // A WPF anchor loads on its own: where WPF is absent (Mono) it is left out (null), on Windows it is kept.
        private static Type WpfAnchor(Func<Type> anchor)
        {
            try { return anchor(); } catch { return null; }
        }

        private static volatile Lazy<MetadataReference[]> _references = new Lazy<MetadataReference[]>(CreateAssemblyReferences);

        public static MetadataReference[] GetAssemblyReferences() {
            return (MetadataReference[])_references.Value.Clone();
        }

        /// <summary>
        /// References tracked by identity (not by path), because the same assembly can sit in the base
        /// directory and in a restored NuGet package under different file names.
        /// </summary>
        private struct ReferenceSet
        {
            public HashSet<string> names;
            public List<MetadataReference> references;
        }

        private static void AddReferenceFromPath(string path, ref ReferenceSet set)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return;
                }

                if (!set.names.Add(AssemblyName.GetAssemblyName(path).Name))
                {
                    return;
                }

                set.references.Add(MetadataReference.CreateFromFile(path));
            }
            catch
            {
                //may be we try to add same assembly twice
            }
        }

        private static void AddReferenceFromAssembly(Assembly assembly, ref ReferenceSet set)
        {
            try
            {
                if (assembly == null || assembly.IsDynamic || !set.names.Add(assembly.GetName().Name))
                {
                    return;
                }

                set.references.Add(MetadataReference.CreateFromFile(assembly.Location));
            }
            catch
            {
                //may be we try to add same assembly twice
            }
        }

        /// <summary>
        /// Rebuilds the compilation references.
        /// </summary>
        public static void ResetAssemblyReferences()
        {
            _references = new Lazy<MetadataReference[]>(CreateAssemblyReferences);
            FormulaNamespaces.Reset();
        }

        private static MetadataReference[] CreateAssemblyReferences()
        {
            var set = new ReferenceSet { names = new HashSet<string>(StringComparer.OrdinalIgnoreCase), references = new List<MetadataReference>() };

            foreach (Type type in AnchorTypes)
            {
                AddReferenceFromAssembly(type?.GetTypeInfo().Assembly, ref set);
            }

            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (IsInDirectory(assembly, baseDirectory))
                {
                    AddReferenceFromAssembly(assembly, ref set);
                }
            }

            var packagePaths = FormulaPackages.GetAssemblyPaths();
            foreach (var path in packagePaths)
            {
                AddReferenceFromPath(path, ref set);
            }

            foreach (var path in FormulaPackages.GetSupportingAssemblyPaths(packagePaths))
            {
                AddReferenceFromPath(path, ref set);
            }

            return set.references.ToArray();
        }

        private static bool IsInDirectory(Assembly assembly, string directory)
        {
            try
            {
                return !assembly.IsDynamic &&
                    !string.IsNullOrEmpty(assembly.Location) &&
                    Path.GetDirectoryName(assembly.Location).StartsWith(directory.TrimEnd('\\'), StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
        #endregion

        private void CompileAndLoadAssembly()
        {
            using (var ms = new MemoryStream())
            {
                var result = _compilation.Emit(ms);
                ThrowExceptionIfCompilationFailure(result);

                ms.Seek(0, SeekOrigin.Begin);
                Config.FormulasAssembly = Assembly.Load(ms.ToArray());
            }
        }

        private void ThrowExceptionIfCompilationFailure(EmitResult result)
        {
            if (!result.Success)
            {
                var compilationErrors = result.Diagnostics.Where(diagnostic => diagnostic.IsWarningAsError || diagnostic.Severity == DiagnosticSeverity.Error).ToList();

                if (compilationErrors == null)
                {
                    throw new Exception("Compilation failed, with an unknown error");
                }

                var exceptionMessage = string.Empty;

                foreach (var error in compilationErrors)
                {
                    string errorId = error.Id;
                    string errorMessage = error.GetMessage();
                    string className = GetClassName(error);

                    if (className == string.Empty)
                    {
                        exceptionMessage += Environment.NewLine + errorId + ": " + errorMessage + ";";
                    }
                    else
                    {
                        exceptionMessage += Environment.NewLine + "FormulaName : " + className + Environment.NewLine + errorId + ": " + errorMessage + ";";
                    }
                }

                throw new Exception($"Compilation failed, with following error(s): {exceptionMessage}");
            }
        }

        private string GetClassName(Diagnostic error)
        {
            if (error.Location.SourceTree == null)
            {
                return string.Empty;
            }

            string name;
            if (_namesByTree.TryGetValue(error.Location.SourceTree, out name) && !string.IsNullOrEmpty(name))
            {
                return name;
            }

            var classDeclaration =
                error.Location.SourceTree == null ? null :
                    error.Location.SourceTree.GetRoot().DescendantNodes().OfType<ClassDeclarationSyntax>().LastOrDefault();

            return classDeclaration == null ? string.Empty : classDeclaration.Identifier.ToString();
        }

        private class SourceUnit
        {
            public SyntaxTree SyntaxTree { get; set; }
            public FormulaSource Source { get; set; }
            public FormulaDiagnosticGroup Group { get; set; }
        }

        private class GeneratedUnit
        {
            public string Name { get; set; }
            public FormulaSource Source { get; set; }
        }
        private static readonly object _loadLock = new object();
        private static string _loadedFingerprint;
        private readonly Dictionary<SyntaxTree, string> _namesByTree = new Dictionary<SyntaxTree, string>();
    }
}
