/*
 * Contract that matches ReportingParameters member for member. It covers names, data type,
 * database field, prompt text, four flags, an optional range and default values.
 */
using System.Collections.Generic;

namespace EVMETEC.FormsAndReporting.Model.Common
{
    public interface IReportingParameters
    {
        string Name { get; set; }
        string ReportName { get; set; }
        string Datatype { get; set; }
        string DbField { get; set; }
        string PromptText { get; set; }
        bool Optional { get; set; }
        bool Dropdown { get; set; }
        bool AllowMultiValue { get; set; }
        bool Dynamic { get; set; }
        RangeType Range { get; set; }
        List<DefaultValues> DefaultValues { get; set; }
    }
}
