namespace EvlaVia.CarrierApi.UPS
{
    // UPS service codes, as the rate and ship requests send them.
    public class UpsServices
    {
        public readonly string NEXT_DAY_AIR = "01";
        public readonly string SECOND_DAY_AIR = "02";
        public readonly string GROUND = "03";
        public readonly string WORLDWIDE_EXPRESS = "07";
        public readonly string WORLDWIDE_EXPEDITED = "08";
        public readonly string STANDARD = "11";
        public readonly string THREE_DAY_SELECT = "12";
        public readonly string NEXT_DAY_AIR_SAVER = "13";
        public readonly string NEXT_DAY_AIR_EARLY_AM = "14";
        public readonly string WORLDWIDE_EXPRESS_PLUS = "54";
        public readonly string SECOND_DAY_AIR_AM = "59";
        public readonly string SAVER = "65";
        public readonly string SUREPOST_LESS_THAN_1LB = "92";
        public readonly string SUREPOST_1LB_OR_GREATER = "93";
    }
}
