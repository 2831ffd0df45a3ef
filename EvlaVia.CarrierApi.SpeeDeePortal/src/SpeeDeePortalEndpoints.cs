/*
 * Holds fixed API paths and carrier id strings; the path helpers build order-specific routes by
 * appending the order id to a fixed prefix. Every path here is relative with no leading slash,
 * while both base URLs end without a trailing slash.
 */
namespace EvlaVia.CarrierApi.SpeeDeePortal
{
    /// <summary>
    /// Endpoints and carrier-side identifier strings: fee types and user fields.
    /// </summary>
    public static class SpeeDeePortalEndpoints
    {
        public const string TestBaseUrl = "https://speedeetest.dsapp.io/integration";
        public const string LiveBaseUrl = "https://speedee.dsapp.io/integration";

        public const string UserFields = "api/v1/account/userfields";
        public const string Quote = "api/v1/orders/quote";
        public const string Orders = "api/v1/orders";

        public const string LogPrefix = "[SpeeDeePortal] ";

        public const string ServiceLevelParcel = "PACKAGE_PARCEL";
        public const string VehicleStepVan = "STEPVAN";

        // Extra fee type ids.
        public const string FeeIndirectSignature = "AODINDIRECT";
        public const string FeeDirectSignature = "AOD";
        public const string FeeAdultSignature = "AODSIGNATURE";

        // User field ids.
        public const string UserFieldDeclaredValue = "DECLAREDVALUE";
        public const string UserFieldRoute = "ROUTE";
        public const string UserFieldSortCode = "SORTCODE";

        public const string ParcelBox = "BOX";

        /// <summary>
        /// The id is concatenated as given with no escaping; a null id yields just
        /// "api/v1/orders/".
        /// </summary>
        public static string Order(string orderId) { return "api/v1/orders/" + orderId; }
        public static string OrderItems(string orderId) { return "api/v1/orders/" + orderId + "/items"; }
        /// <summary>
        /// Appends fixed segments after the id, e.g. order "123" gives
        /// "api/v1/orders/123/items/label/STANDARD/0".
        /// </summary>
        public static string OrderLabels(string orderId) { return "api/v1/orders/" + orderId + "/items/label/STANDARD/0"; }
        public static string OrderStatus(string orderId) { return "api/v1/orders/" + orderId + "/status"; }
        /// <summary>
        /// Unlike the other helpers, this path sits under api/v1/userfields rather than under the
        /// order path.
        /// </summary>
        public static string OrderUserFields(string orderId) { return "api/v1/userfields/" + orderId; }
    }
}
