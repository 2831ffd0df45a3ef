/*
 * Runs the enabled exit formulas from Config.FormulaList in list order and reports progress to a
 * BackgroundWorker. A formula with a null IsEnabled counts as enabled. Progress is first reported
 * at 10, then each formula adds an equal rounded share of 90.
 */
using System;
using System.ComponentModel;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Library;

namespace EvlaVia.UI.AppCode.Managers
{
    #region ProgramExitManger
    public class ProgramExitManager
    {
        private BackgroundWorker worker;
        private int percentProgress;
        /// <summary>
        /// ExecuteProgramExitFormulas
        /// </summary>
        public void ExecuteProgramExitFormulas(BackgroundWorker _worker)
        {
            worker = _worker;
            worker.ReportProgress(percentProgress += 10, "Loading Program Exit Formulas");
            // The workstation opens this window for its UIClosing (Action) formulas; the ProgramExit (VSTO) ones run here too.
            var programExitFormulas = Config.FormulaList.Where(p => (p.IsEnabled == null || p.IsEnabled == true) &&
            ((p.FormulaCategoryType == ActionFormulaType.ProgramExit.ToString() && p.FormulaType == FormulaType.VSTO.ToString()) ||
             (p.FormulaCategoryType == ActionFormulaType.UIClosing.ToString() && p.FormulaType == FormulaType.Action.ToString()))).ToList();
            if (programExitFormulas.Count == 0)
                return;
            int count = 1;
            int eachAmount = 0;
            // Example: 7 formulas gives 12.857, which rounds to 13; 10 + 7×13 = 101, so the last
            // report is clamped to 100.
            decimal amount = 90 / Convert.ToDecimal(programExitFormulas.Count);
            if (amount > 0)
            {
                eachAmount = Convert.ToInt32(Math.Round(amount));
            }
            foreach (var programExitFormula in programExitFormulas)
            {
                // Progress is reported before each formula runs, so the bar reaches its final
                // value while the last formula is still running.
                percentProgress += eachAmount;
                if (percentProgress > 100)
                    percentProgress = 100;
                worker.ReportProgress(percentProgress, "Executing Program Exit Formula: " + count.ToString() + " of " + programExitFormulas.Count);
                // The stored category string is parsed back into ActionFormulaType; the filter
                // above only admits ProgramExit and UIClosing, so the parse yields one of those.
                ActionFormulaHelper.ExecuteFormula(programExitFormula.Name, null, null, (ActionFormulaType)Enum.Parse(typeof(ActionFormulaType), programExitFormula.FormulaCategoryType));
                count += 1;
            }
        }
    }
    #endregion
}
