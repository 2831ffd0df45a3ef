namespace EvlaVia.Library.Shippers.Banyan.Api.Enums {


    using System.ComponentModel;


    /// <summary>
    /// Specifies the origin and destination limited access codes.
    /// </summary>
    public enum LimitedAccessTypes
    {
        /// <summary>
        /// Military Base
        /// </summary>
        [Description("Military Base")]
        BASE,
        /// <summary>
        /// Church
        /// </summary>
        [Description("Church")]
        CHRC,
        /// <summary>
        /// Remote Government Facility
        /// </summary>
        [Description("Remote Government")]
        GOVT,
        /// <summary>
        /// Hotel
        /// </summary>
        [Description("Hotel")]
        HOTL,
        /// <summary>
        /// Mine Site
        /// </summary>
        [Description("Mine Site")]
        MINE,
        /// <summary>
        /// Mini-Storage
        /// </summary>
        [Description("Mini-Storage")]
        MINI,
        /// <summary>
        /// School
        /// </summary>
        [Description("School")]
        SCHL,
        /// <summary>
        /// Construction Site
        /// </summary>
        [Description("Construction Site")]
        SITE,
        /// <summary>
        /// Airport
        /// </summary>
        [Description("Airport")]
        AIRP,
        /// <summary>
        /// Container Station
        /// </summary>
        [Description("Container Station")]
        CNST,
        /// <summary>
        /// Piers and Wharves
        /// </summary>
        [Description("Piers and Wharves")]
        PIER,
        /// <summary>
        /// Farm/Country Club Estate
        /// </summary>
        [Description("Farm Country Club Estate")]
        FARMC,
        /// <summary>
        /// Fair/Amusement Park
        /// </summary>
        [Description("Fair/Amusement Park")]
        FAIR,
        /// <summary>
        /// Convention Center
        /// </summary>
        [Description("Convention Center")]
        CVNT,
        /// <summary>
        /// Prison
        /// </summary>
        [Description("Prison")]
        PRIS
        }

}
