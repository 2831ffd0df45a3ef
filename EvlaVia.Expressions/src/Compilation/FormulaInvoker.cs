/*
 * Resolves a formula reference to a value for a shipping request. Invoke runs the lookup on a new
 * STA background thread and waits for it. InvokePrivate dispatches on the name's prefix: it reads
 * a field from the request or result, returns a fixed or printer value, or finds a stored Formula
 * and runs its compiled class from one of two formula assemblies. Errors are logged and become
 * null.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Partials.Extensions;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Library;
using System;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace EvlaVia.Expressions.Compilation
{
    internal class FormulaInvoker
    {
        internal dynamic Invoke(string formulaName, ShipRequest shipRequest, ShipResult shipResult, ActionFormulaType? type = null)
        {
            object result = null;
            try
            {
                shipRequest = shipRequest ?? new ShipRequest();
                // A cancelled request short-circuits to null for every formula except those run
                // for EndRequest.
                if (shipRequest.IsCancelled && type != ActionFormulaType.EndRequest)
                {
                    return result;
                }

                // The caller blocks until the formula has run on an STA thread. InvokePrivate
                // catches its own errors, so this catch only sees failures on the calling thread,
                // such as starting the thread.
                var t = new Thread(() => { result = InvokePrivate(formulaName, shipRequest, shipResult); });
                t.IsBackground = true;
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
                t.Join();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Exception at Invoke: " + formulaName + Environment.NewLine + ex.ToString(), string.Empty, "Invoke");
            }
            return result;
        }

        private object InvokePrivate(string formulaName, ShipRequest shipRequest, ShipResult shipResult)
        {
            try
            {
                // The licensed ERP name plus a dot forms the prefix of extension-method formulas.
                string erpName = Config.License.ERPName + ".";

                bool isShipRequestProperty = formulaName.StartsWith("EvlaVia.ShipRequest.");
                bool isShipRequestOrderDetail = formulaName.StartsWith("EvlaVia.ShipRequest.OrderDetail.");
                bool isShipResultProperty = formulaName.StartsWith("EvlaVia.ShipResult.");
                bool isExtensionMethod = formulaName.StartsWith(erpName);
                bool isStaticValue = formulaName.StartsWith("Static Values.");
                bool isSystemPrinter = formulaName.StartsWith("System Printers.");


                // Order matters: the ERP prefix is checked first, and OrderDetail comes before
                // plain ShipRequest because "EvlaVia.ShipRequest.OrderDetail.Qty" also starts with
                // "EvlaVia.ShipRequest.". It becomes "OrderDetail.Qty" and goes to EvalString
                // instead of GetEvlaViaFieldValue.
                if (isExtensionMethod)
                {
                    formulaName = formulaName.Replace(erpName, "");
                    return shipRequest.EvalString(formulaName);
                }
                else if (isShipRequestOrderDetail)
                {
                    formulaName = formulaName.Replace("EvlaVia.ShipRequest.", "");
                    return shipRequest.EvalString(formulaName);
                }
                else if (isStaticValue)
                {
                    return GetStaticValue(formulaName);
                }
                else if (isSystemPrinter)
                {
                    // The printer name itself is the value; "System Printers.Label1" yields
                    // "Label1".
                    return formulaName.Replace("System Printers.", "");
                }
                else if (isShipRequestProperty)
                {
                    formulaName = formulaName.Replace("EvlaVia.ShipRequest.", "");

                    return shipRequest.GetEvlaViaFieldValue(formulaName);
                }
                else if (isShipResultProperty)
                {
                    formulaName = formulaName.Replace("EvlaVia.ShipResult.", "");

                    return shipResult.GetEvlaViaFieldValue(formulaName);
                }


                // With neither formula assembly loaded there is nothing to run, so stored formulas
                // resolve to null.
                if (Config.FormulasAssembly == null && EvlaViaCompiler.ActionFormulasAssembly == null)
                {
                    return null;
                }

                // Both this lower-case "formula." and the "Formula." removed in
                // GetFormulaFieldValue are stripped before the repository lookup.
                if (formulaName.StartsWith("formula."))
                {
                    formulaName = formulaName.Replace("formula.", "");
                }
                var formulaObj = GetFormulaFieldValue(formulaName);
                if (formulaObj == null) return null;
                // The generated class name is the letters-only form of the formula's Name followed
                // by its Id; with Id 42 the lookup is "EvlaVia.Formulas.<letters>42".
                var formuleType = SLLib.GetLettersOnly(formulaObj.Name) + formulaObj.Id.ToString();
                // Config.FormulasAssembly is searched first, and
                // EvlaViaCompiler.ActionFormulasAssembly only when the first is null or lacks the
                // type.
                var type = Config.FormulasAssembly?.GetType("EvlaVia.Formulas." + formuleType) ?? EvlaViaCompiler.ActionFormulasAssembly?.GetType("EvlaVia.Formulas." + formuleType);

                if (type == null) return null;
                var obj = Activator.CreateInstance(type);
                // The class must declare its own Execute taking the request and result. If none is
                // declared the call throws, and the catch below logs it and returns null.
                return type.GetTypeInfo().GetDeclaredMethod("Execute").Invoke(obj, new object[] { shipRequest, shipResult });

            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Exception at InvokePrivate: " + formulaName + Environment.NewLine + ex.ToString(), string.Empty, "InvokePrivate");
                return null;
            }
        }

        private Formula GetFormulaFieldValue(string formulaName)
        {
            formulaName = formulaName.Replace("Formula.", "");
            return new FormulaRepository().GetByFormulaName(formulaName, false);
        }

        private string GetStaticValue(string value)
        {
            value = value.Replace("Static Values.", "");
            // Unknown keys come back unchanged, so "Static Values.ABC" yields "ABC".
            if (value == "Today")
            {
               // In these custom formats "/" and ":" are replaced by the current culture's date
               // and time separators.
               return String.Format("{0:MM/dd/yyyy}", DateTime.Today);

            }
            else if (value == "TimeStamp")
            {
                return String.Format("{0:MM/dd/yyyy HH:mm:ss}", DateTime.Now);
            }
            else if (value == "EmptyString")
            {
                return string.Empty;
            }

            return value;
        }
    }
}
