namespace EvlaVia.Helpers
{
    /// <summary>
    /// The screen-automation library ("FLAUI" or the classic one) that drives the carrier desktop programs, as chosen in the
    /// admin options; the configuration sets it when it loads.
    /// </summary>
    public static class ScreenAutomationHelper
    {
        public static string DefaultLibrary { get; set; }
    }
}
