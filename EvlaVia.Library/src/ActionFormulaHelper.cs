using System;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;

namespace EvlaVia.Library
{
    /// <summary>
    /// Runs the user's action formulas: the enabled formulas of an action category, in their order,
    /// or one formula by name. A formula may cancel the ship request (IsCancelled).
    /// </summary>
    public static class ActionFormulaHelper
    {
        public static void Execute(ActionFormulaType type, ShipRequest shipRequest, ShipResult shipResult = null)
        {
            var formulas = Config.FormulaList
                .Where(formula => (formula.IsEnabled ?? true) && formula.FormulaCategoryType == type.ToString())
                .OrderBy(formula => formula.FormulaOrder ?? 0)
                .ToList();
            foreach (var formula in formulas)
            {
                ExecuteFormula(formula.Name, shipRequest, shipResult, type);
                if (shipRequest != null && shipRequest.IsCancelled)
                {
                    break;
                }
            }
        }

        public static string ExecuteFormula(string formulaName, ShipRequest shipRequest, ShipResult shipResult, ActionFormulaType type)
        {
            if (string.IsNullOrWhiteSpace(formulaName))
            {
                return string.Empty;
            }

            try
            {
                return FormulaHelper.GetFormulaResult(formulaName, shipRequest, shipResult, type: type);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"Action formula {formulaName} ({type}) failed: {ex}", "", "ExecuteFormula");
                return string.Empty;
            }
        }
    }
}
