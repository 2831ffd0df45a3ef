namespace EvlaVia.Library.Shippers.Banyan.Api.Enums {


    /// <summary>
    /// Lists the possible pay types.
    /// </summary>
    public enum PayTypes
    {
        /// <summary>
        /// Collect
        /// </summary>
        Collect,
        /// <summary>
        /// Prepaid
        /// </summary>
        Prepaid,
    }

}
