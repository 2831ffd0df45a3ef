/*
 * Result of a formula test run: a success carries the returned value and an empty message, while a
 * failure carries a message and a null result.
 */
namespace EvlaVia.Formulas.Core
{
    public class FormulaTestResult
    {
        public bool IsSuccessful { get; private set; }
        public object Result { get; private set; }
        public string ErrorMessage { get; private set; }

        public static FormulaTestResult Succeeded(object result)
        {
            return new FormulaTestResult { IsSuccessful = true, Result = result, ErrorMessage = string.Empty };
        }

        public static FormulaTestResult Failed(string errorMessage)
        {
            return new FormulaTestResult { IsSuccessful = false, Result = null, ErrorMessage = errorMessage };
        }
    }
}
