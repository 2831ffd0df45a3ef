/*
 * Lists USPS label sizes; the names start with an underscore because an identifier cannot begin
 * with a digit, and each Description holds the text that begins with a digit.
 */
using System.ComponentModel;

namespace EvlaVia.CarrierApi.Common.Enums.USPS {
    public enum LabelType {
        [Description("4X5LABEL")]
        _4X5LABEL,
        [Description("4X6LABEL")]
        _4X6LABEL,
        [Description("2X7LABEL")]
        _2X7LABEL,
        [Description("3X5FMB")]
        _3X5FMB
    }
}
