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
            var programExitFormulas = Config.FormulaList.Where(p => p.FormulaCategoryType == ActionFormulaType.ProgramExit.ToString() &&
            (p.IsEnabled == null || p.IsEnabled == true) &&
            p.FormulaType == FormulaType.VSTO.ToString()).ToList();
            if (programExitFormulas.Count == 0)
                return;
            int count = 1;
            int eachAmount = 0;
            decimal amount = 90 / Convert.ToDecimal(programExitFormulas.Count);
            if (amount > 0)
            {
                eachAmount = Convert.ToInt32(Math.Round(amount));
            }
            foreach (var programExitFormula in programExitFormulas)
            {
                percentProgress += eachAmount;
                if (percentProgress > 100)
                    percentProgress = 100;
                worker.ReportProgress(percentProgress, "Executing Program Exit Formula: " + count.ToString() + " of " + programExitFormulas.Count);
                ActionFormulaHelper.ExecuteFormula(programExitFormula, null, null, ActionFormulaType.ProgramExit);
                count += 1;
            }
        }
    }
    #endregion
}
