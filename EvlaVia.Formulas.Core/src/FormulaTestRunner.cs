/*
 * Compiles a formula with its class sources, looks up the editor formula class in the resulting
 * assembly, and runs its Execute method on a separate background STA thread. A compile error, a
 * missing class or an exception raised while running each become a failed result instead of
 * propagating. Run blocks until that thread finishes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;

namespace EvlaVia.Formulas.Core
{
    public class FormulaTestRunner
    {
        public FormulaTestResult Run(string formulaSourceCode, List<string> classSourceCodes, ShipRequest shipRequest, ShipResult shipResult)
        {
            string compileError;
            var assembly = new EvlaViaCompiler().CompileFormula(formulaSourceCode, classSourceCodes, out compileError);
            if (assembly == null)
            {
                return FormulaTestResult.Failed(compileError);
            }

            // This name must match the namespace and class name that the generated formula source
            // declares.
            var typeName = "EvlaVia.Formulas." + EvlaViaCompiler.EditorFormulaClassName;
            var classType = assembly.GetType(typeName);
            if (classType == null)
            {
                return FormulaTestResult.Failed("Formula class " + typeName + " was not found in the compiled formula.");
            }

            FormulaTestResult testResult = null;
            // Formula code runs on its own STA thread because WPF types require a single-threaded
            // apartment. Join blocks the caller, and the result written by the thread is read only
            // after Join returns.
            var thread = new Thread(delegate ()
            {
                testResult = Invoke(classType, shipRequest, shipResult);
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            return testResult;
        }

        private FormulaTestResult Invoke(Type classType, ShipRequest shipRequest, ShipResult shipResult)
        {
            try
            {
                // Failures in creating the instance are caught here too. A missing Execute leaves
                // executeMethod null, and calling Invoke on it throws, which the catch block turns
                // into a failed result.
                var instance = Activator.CreateInstance(classType);
                var executeMethod = classType.GetTypeInfo().GetDeclaredMethod("Execute");
                return FormulaTestResult.Succeeded(executeMethod.Invoke(instance, new object[] { shipRequest, shipResult }));
            }
            catch (Exception ex)
            {
                // A user formula reached through reflection surfaces as TargetInvocationException. Log
                // and report the inner exception, which carries the real failure.
                var failure = ex is TargetInvocationException && ex.InnerException != null
                    ? ex.InnerException
                    : ex;
                LogHelper.LogMessage("Exception at FormulaTestRunner.Invoke: " + Environment.NewLine + failure.ToString(), "", "Invoke");
                return FormulaTestResult.Failed(failure.ToString());
            }
        }
    }
}
