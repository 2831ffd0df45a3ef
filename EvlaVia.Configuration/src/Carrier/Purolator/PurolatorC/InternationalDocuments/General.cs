/*
 * Holds two PurolatorC international document text settings, comments and goods description, read
 * from and written to Config on each access.
 */
namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorC.InternationalDocuments
{
    public class General
    {
        /// <summary>
        /// This key sits under the CommercialInvoice segment although the property belongs to
        /// General, and stored values depend on this exact string.
        /// </summary>
        private string AdditionalCommentsPropName = "PurolatorCInternationalDocumentsCommercialInvoiceAdditionalComments";
        public string AdditionalComments
        {
            get
            {
                return Config.GetKeyValue(AdditionalCommentsPropName, "");
            }
            set
            {
                Config.SetKeyValue(AdditionalCommentsPropName, value);
            }
        }

        private string DescOfGoodsPropName = "PurolatorCInternationalDocumentsGeneralDescOfGoods";

        public string DescOfGoods
        {
            get
            {
                return Config.GetKeyValue(DescOfGoodsPropName, "");
            }
            set
            {
                Config.SetKeyValue(DescOfGoodsPropName, value);
            }
        }

    }
}
