/*
 * Holds the Redwood billing rules for recipient, third-party and consignee billing as raw text in
 * the shared settings store, read and written through Config on every access. The three rules are
 * independent keys; nothing here makes them exclusive or picks one, so that choice belongs to the
 * code evaluating them.
 */
namespace EvlaVia.Configuration.Carrier.Redwood.SpecialServices
{
    public class FreightPaymentTerms
    {
        #region Properties

        #region BillRecipientIf

        private string BillRecipientIfPropName = "RedwoodSpecialServicesFreightPaymentTermsBillRecipientIf";

        public string BillRecipientIf
        {
            get => Config.GetKeyValue(this.BillRecipientIfPropName, "");

            set => Config.SetKeyValue(this.BillRecipientIfPropName, value, false);
        }

        #endregion

        #region Bill3rdPartyIf

        /// <summary>
        /// The key spells 3rd with a digit and must stay exactly so to reach saved values.
        /// </summary>
        private string Bill3rdPartyIfPropName = "RedwoodSpecialServicesFreightPaymentTermsBill3rdPartyIf";

        public string Bill3rdPartyIf
        {
            get => Config.GetKeyValue(this.Bill3rdPartyIfPropName, "");

            set => Config.SetKeyValue(this.Bill3rdPartyIfPropName, value, false);
        }

        #endregion

        #region BillConsigneeIf

        private string BillConsigneeIfPropName = "RedwoodSpecialServicesFreightPaymentTermsBillConsigneeIf";

        public string BillConsigneeIf
        {
            get => Config.GetKeyValue(this.BillConsigneeIfPropName, "");

            set => Config.SetKeyValue(this.BillConsigneeIfPropName, value, false);
        }

        #endregion

        #endregion Properties
    }
}
