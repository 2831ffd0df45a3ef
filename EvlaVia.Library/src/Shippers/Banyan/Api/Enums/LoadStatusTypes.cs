namespace EvlaVia.Library.Shippers.Banyan.Api.Enums {


    /// <summary>
    /// Lists the possible load status types.
    /// </summary>
    public enum LoadStatusTypes
    {
        /// <summary>
        /// Pending
        /// </summary>
        Pending = 1,
        /// <summary>
        /// Open
        /// </summary>
        Open = 2,
        /// <summary>
        /// Quoted
        /// </summary>
        Quoted = 3,
        /// <summary>
        /// Booked
        /// </summary>
        Booked = 4,
        /// <summary>
        /// Dispatched
        /// </summary>
        Dispatched = 5,
        /// <summary>
        /// In Transit
        /// </summary>
        InTransit = 6,
        /// <summary>
        /// Delivered
        /// </summary>
        Delivered = 7,
        /// <summary>
        /// Canceled
        /// </summary>
        Canceled = 8,
    }

}
