/*
 * Runs a C# script through Executor in one of three ways, chosen by the configured formula
 * execution method: inside a fresh AppDomain, as a task on the caller's synchronization context,
 * or on a dedicated STA thread. Each mode blocks until the script ends and returns what Executor
 * produced. StartSTATask separately runs a delegate on its own STA thread without waiting.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Expressions.CrossDomainScripting;
using EvlaVia.Configuration.Entities;
using EvlaVia.Common.Enums;
using System.Linq;

namespace EvlaVia.Expressions
{
    public class CSharpEvaluator
    {
        public object ExecuteCode(string cSharpCode, object shipRequest = null, object shipResult = null)
        {
            object result = null;
            try
            {
                // The setting is compared as text with the enum member names, so a value matching
                // neither Domain nor Task falls through to the STA thread branch.
                if (Config.ERP.FormulaOptions.ExecutionMethod == FormulaExecutionMthod.Domain.ToString())
                {
                    AppDomain newDomain = AppDomain.CreateDomain("Rosyln");
                    try
                    {
                        // Executor derives from MarshalByRefObject, so this returns a proxy and
                        // the script is compiled and run inside the new domain.
                        var exeObject = (Executor)newDomain.CreateInstanceAndUnwrap(typeof(CSharpEvaluator).Assembly.FullName,
                                            typeof(Executor).FullName);
                        result = exeObject.ExecuteCode(cSharpCode, shipRequest, shipResult);
                    }
                    finally
                    {
                        // Unloading in finally drops the domain and whatever the script loaded
                        // into it, even when execution throws.
                        AppDomain.Unload(newDomain);
                    }
                }
                else if (Config.ERP.FormulaOptions.ExecutionMethod == FormulaExecutionMthod.Task.ToString())
                {
                    // With no current synchronization context, FromCurrentSynchronizationContext
                    // throws and the catch below returns an empty string.
                    var task = Task.Factory.StartNew(() =>
                    {
                        result = new Executor().ExecuteCode(cSharpCode, shipRequest, shipResult);
                    }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                    task.Wait();
                }
                else
                {
                    //Use STA Thread to execute
                    var t = new Thread(() => { result = new Executor().ExecuteCode(cSharpCode, shipRequest, shipResult); });
                    // A background thread does not keep the process alive on its own, while Join
                    // still blocks this caller until the script ends.
                    t.IsBackground = true;
                    t.SetApartmentState(ApartmentState.STA);
                    t.Start();
                    t.Join();
                }
                return result;
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), string.Empty, "ExecuteCode");
                // Failures caught here give "", whereas failures inside Executor come back as
                // null.
                return "";
            }
        }

        public static Task<T> StartSTATask<T>(Func<T> func)
        {
            // The task completes with the delegate's value or faults with its exception; this
            // method returns as soon as the thread starts.
            var tcs = new TaskCompletionSource<T>();
            var thread = new Thread(() =>
            {
                try
                {
                    tcs.SetResult(func());
                }
                catch (Exception e)
                {
                    tcs.SetException(e);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tcs.Task;
        }
    }
}
