/*
 * Four tracking statuses valued 0 to 3; every member except Exception carries a Description label.
 */
using System.ComponentModel;

namespace EvlaVia.Common.Enums
{
    public enum TrkStatuses
    {
        [Description("Label Printed")]
        LabelPrinted,

        [Description("In Transit")]
        InTransit,

        [Description("Delivered")]
        Delivered,

        Exception
    }
}
