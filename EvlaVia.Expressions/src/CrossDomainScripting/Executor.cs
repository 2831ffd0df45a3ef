/*
 * Compiles and runs a C# script with Roslyn scripting and returns the value the script leaves in a
 * variable named result. The script sees the request and result as globals through EvlaViaObject.
 * It can use a fixed set of framework, carrier API and application assemblies, and a fixed list of
 * namespaces is imported for it. Because Executor is a MarshalByRefObject it can be created in
 * another AppDomain and called through a proxy. Failures are logged and yield null.
 */
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using System;
using System.Collections.Generic;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;

namespace EvlaVia.Expressions.CrossDomainScripting
{
    /// <summary>
    /// Deriving from MarshalByRefObject makes an instance cross AppDomain boundaries as a proxy, so
    /// ExecuteCode runs in the domain where the instance was created.
    /// </summary>
    [System.Serializable]
    public class Executor:MarshalByRefObject
    {
        public object ExecuteCode(string cSharpCode, object shipRequest, object shipResult)
        {
            // Prepending the declaration lets every script assign result without declaring it, for
            // example "result = shipRequest != null;". A script that never assigns it returns
            // null, and one that declares its own result fails to compile.
            cSharpCode = "dynamic result;" + Environment.NewLine + cSharpCode;

            try
            {

                // ScriptOptions is immutable, so each AddReferences returns a new instance that
                // must be reassigned; without the assignment that reference is silently lost.
                var scriptOptions =
 ScriptOptions.Default.AddReferences(System.Reflection.Assembly.GetAssembly(typeof(System.Web.HttpContext)));
                scriptOptions = scriptOptions.AddReferences(System.Reflection.Assembly.GetAssembly(typeof(System.Net.FtpWebRequest)));
                scriptOptions = scriptOptions.AddReferences(typeof(System.IO.StreamReader).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Xml.XmlDocument).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Linq.Enumerable).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Dynamic.DynamicObject).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Dynamic.ExpandoObject).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Text.RegularExpressions.Regex).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(EvlaVia.Helpers.Library.SLLib).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(EvlaVia.Common.Enums.ReportType).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(EvlaVia.CarrierApi.RateManager).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(EvlaVia.CarrierApi.UPS.V1.BaseUPS).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(EvlaVia.CarrierApi.FedEx.V1.FedexRatesApi).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(EvlaVia.CarrierApi.USPS.V1.UspsOauth).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(EvlaVia.CarrierApi.PurolatorC.PurolatorTrack).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(EvlaVia.CarrierApi.DhlEcommerce.DhlLabelApi).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(EvlaVia.CarrierApi.Common.ProviderAbstract).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Data.DataTable).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(Microsoft.VisualBasic.Interaction).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Data.SqlClient.SqlConnection).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.ComponentModel.TypeConverter).Assembly);
                // A script can only use types from assemblies referenced here. Removing one makes
                // scripts that use its types fail to compile, and that failure surfaces as a
                // logged null.
                scriptOptions = scriptOptions.AddReferences(typeof(System.Windows.Forms.Form).Assembly);
                // WPF types go through WpfAnchor, so a missing WPF assembly leaves that reference
                // out instead of failing the whole setup.
                scriptOptions = scriptOptions.AddReferences(WpfAnchor(() => typeof(System.Windows.Controls.TextBox)));
                scriptOptions = scriptOptions.AddReferences(WpfAnchor(() => typeof(System.Windows.Thickness)));
                scriptOptions = scriptOptions.AddReferences(typeof(System.Drawing.Bitmap).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Xml.Formatting).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(Microsoft.VisualBasic.Interaction).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Xml.Linq.Extensions).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Data.DataColumn).Assembly);
                scriptOptions = scriptOptions.AddReferences(WpfAnchor(() => typeof(EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox)));
                scriptOptions = scriptOptions.AddReferences(typeof(System.Configuration.Configuration).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Reflection.Assembly).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Security.SecurityState).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Runtime.Serialization.Formatters.Soap.SoapFormatter).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Web.Services.WebService).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.IO.Compression.ZipFile).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(System.Drawing.Printing.PaperSource).Assembly);
                scriptOptions = scriptOptions.AddReferences(typeof(EvlaVia.Configuration.Entities.Parcel).Assembly);


                // Imports let scripts name types without their namespace, such as StreamReader
                // instead of System.IO.StreamReader. Removing a namespace here breaks scripts that
                // relied on it, even if its assembly is still referenced.
                var usings = new List<string>();
                usings.Add("System");
                usings.Add("System.Net");
                usings.Add("System.IO");
                usings.Add("System.Xml");
                usings.Add("System.Data");
                usings.Add("System.Data.SqlClient");
                usings.Add("System.Linq");
                usings.Add("System.Security");
                usings.Add("System.Web");
                usings.Add("System.Collections");
                usings.Add("System.Collections.Generic");
                usings.Add("System.ComponentModel");
                usings.Add("EvlaVia.Configuration");
                usings.Add("EvlaVia.WPF.UserControls.Prompts");
                usings.Add("EvlaVia.Configuration.Entities");
                usings.Add("EvlaVia.Helpers.AdoDotNet");
                usings.Add("EvlaVia.Helpers.Library");
                usings.Add("System.Dynamic");
                usings.Add("System.Reflection");
                usings.Add("System.Runtime.Serialization.Formatters.Soap");
                usings.Add("System.Web.Services");
                usings.Add("System.IO.Compression");
                usings.Add("EvlaVia.CarrierApi");
                usings.Add("EvlaVia.CarrierApi.UPS");
                usings.Add("EvlaVia.CarrierApi.FedEx");
                usings.Add("EvlaVia.CarrierApi.USPS");
                usings.Add("EvlaVia.CarrierApi.PurolatorC");
                usings.Add("EvlaVia.CarrierApi.Common");
                usings.Add("EvlaVia.Configuration.Entities.Partials.Extensions");
                usings.Add("System.Drawing");
                usings.Add("System.Windows");
                usings.Add("System.Windows.Controls");

                // The as casts turn arguments of any other type into null globals instead of
                // throwing, so scripts may see null for shipRequest or shipResult.
                var csc = CSharpScript.RunAsync(cSharpCode, scriptOptions.WithImports(usings.ToArray()), globals: new EvlaViaObject { shipRequest = shipRequest as ShipRequest, shipResult = shipResult as ShipResult });

                // Result blocks until the script finishes. Compile errors and exceptions thrown by
                // the script both land in the catch below.
                return csc.Result.GetVariable("result").Value;
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), string.Empty, "ExecuteCode");
                return null;
            }
        }

        // A WPF reference loads on its own: where WPF is absent (Mono) it is left out, on Windows it is kept.
        private static System.Reflection.Assembly[] WpfAnchor(Func<Type> anchor)
        {
            // The delegate runs inside the try, so a failure while loading the type's assembly
            // yields an empty array, and AddReferences then adds nothing.
            try { return new[] { anchor().Assembly }; } catch { return new System.Reflection.Assembly[0]; }
        }
    }

    /// <summary>
    /// Globals object for the script: its public properties appear to script code as the bare names
    /// shipRequest and shipResult, so renaming a property breaks existing scripts.
    /// </summary>
    public class EvlaViaObject
    {
        public ShipRequest shipRequest { get; set; }
        public ShipResult shipResult { get; set; }
    }
}
