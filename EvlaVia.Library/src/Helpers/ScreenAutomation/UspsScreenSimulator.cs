namespace EvlaVia.Helpers.Carriers
{
    /// <summary>
    /// A USPS desktop program (stamps or Endicia) driven by its window title: the order id is typed
    /// into it, and it is minimized or reset between shipments.
    /// </summary>
    public abstract class UspsScreenSimulator
    {
        protected UspsScreenSimulator(bool isFlaUI, string windowTitle)
        {
            IsFlaUI = isFlaUI;
            WindowTitle = windowTitle;
        }

        public bool IsFlaUI { get; }

        public string WindowTitle { get; set; }

        public void BeginSendOrder(string twiddlerId) => CarrierWindow.SendOrder(WindowTitle, twiddlerId);

        public void MinimizeCarrierApplication() => CarrierWindow.Minimize(WindowTitle);

        public void ResetCarrierApplication() => CarrierWindow.Reset(WindowTitle);
    }
}
