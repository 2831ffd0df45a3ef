/*
 * Runs post-transaction SQL scripts, produced by the formulas of a given category, against the ERP
 * database. ExecuteFormulasSqlByCategory loads the category's formulas and filters them;
 * ExecuteFormulaSQL evaluates each formula into SQL text against the shipment and executes it,
 * with GetERPConnectionString choosing the connection by licensed ERP and the formula's data
 * source id.
 */
using System;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;

using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Helpers.Library;

namespace EvlaVia.Library
{
    internal class PostEventSqlExecuter
    {
        private FormulaRepository formulaRepository = new FormulaRepository();

        #region Internal Methods

        internal void ExecuteFormulasSqlByCategory(ShipRequest shipRequest, ShipResult shipResult, string categoryName)
        {
            // Nothing runs unless post-transaction scripts are switched on in the ERP formula
            // options.
            if (!Config.ERP.FormulaOptions.FormulaOption.IsPostTransactionScript) return;

            var formulas = formulaRepository.LoadByCategoryName(categoryName);

            // Formulas run in the order the repository returns them; here FormulaOrder only acts
            // as a gate, since a missing or zero value skips the formula, and Boolean formulas
            // never run as SQL.
            foreach (var formula in formulas)
            {
                if (!formula.FormulaOrder.HasValue) continue;
                if (formula.FormulaOrder.Value == 0) continue;
                if (formula.FormulaType == FormulaType.Boolean.ToString()) continue;

                ExecuteFormulaSQL(formula, shipRequest, shipResult);
            }
        }

        private void ExecuteFormulaSQL(Formula formula, ShipRequest shipRequest, ShipResult shipResult)
        {
            // Any failure, from evaluation through execution, is logged and swallowed, so one bad
            // script does not stop the remaining formulas or the shipment.
            try
            {
                string sql = FormulaHelper.GetStringResult(formula.Name, shipRequest, shipResult);
                // A blank evaluated result means there is nothing to execute.
                if (string.IsNullOrWhiteSpace(sql)) return;

                LogHelper.LogMessage(sql, "", "ExecuteFormulaSQL");

                string cnString = GetERPConnectionString(formula);
                SqlClientHelper sqlClientHelper = new SqlClientHelper(cnString);
                sqlClientHelper.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(),"", "ExecuteFormulaSQL");
            }
        }

        private string GetERPConnectionString(Formula formula)
        {      

            string cnString = "";
            // A missing data source id is passed as 0.
            int dataSourceId = formula.DataSourceId.HasValue ? formula.DataSourceId.Value : 0;
            
            // Only SYSPRO, Prinetra and the Syteline variants yield a connection string here; any
            // other ERP gets an empty one.
            if (Config.License.ERPName == ERPName.SYSPRO.ToString())
            {
                cnString = Config.ERP.Syspro.GetADONetConnectionStringById(dataSourceId);
            }
            else if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.Prinetra))
            {
                cnString = Config.ERP.Prinetra.GetADONetConnectionStringById(dataSourceId);
            }
            else if (Config.License.ERPName == ERPName.Syteline.ToString() || Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.SytelineCloud))
            {
                cnString = Config.ERP.Syteline.GetADONetConnectionStringById(dataSourceId);
            }
            return cnString;
        }

        #endregion
    }
}
