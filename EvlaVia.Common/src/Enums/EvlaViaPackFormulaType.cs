/*
 * Fourteen pack formula hook points valued 0 to 13, arranged as Pre and Post pairs around seven
 * steps, each with its readable label in a Description attribute. Within every pair the Pre member
 * is even and the Post member odd, so PreConsolidateOrders is 4 and PostConsolidateOrders is 5.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace EvlaVia.Common.Enums
{
    public enum EvlaViaPackFormulaType
    {
        [Description("Pre SelectOrder")]
        PreSelectOrder,
        [Description("Post SelectOrder")]
        PostSelectOrder,
        [Description("Pre CheckConsolidate")]
        PreCheckConsolidate,
        [Description("Post CheckConsolidate")]
        PostCheckConsolidate,
        [Description("Pre ConsolidateOrders")]
        PreConsolidateOrders,
        [Description("Post ConsolidateOrders")]
        PostConsolidateOrders,
        [Description("Pre ProcessCarton")]
        PreProcessCarton,
        [Description("Post ProcessCarton")]
        PostProcesCarton,
        [Description("Pre UnsealCarton")]
        PreUnsealCarton,
        [Description("Post UnsealCarton")]
        PostUnsealCarton,
        /// <summary>
        /// PrePostShipment (12) and PostPostShipment (13) surround the PostShipment step, and the
        /// cancel pair follows at 14 and 15.
        /// </summary>
        [Description("Pre PostShipment")]
        PrePostShipment,
        [Description("Post PostShipment")]
        PostPostShipment,
        [Description("Pre CancelPostShipment")]
        PreCancelPostShipment,
        [Description("Post CancelPostShipment")]
        PostCancelPostShipment,
    }
}
