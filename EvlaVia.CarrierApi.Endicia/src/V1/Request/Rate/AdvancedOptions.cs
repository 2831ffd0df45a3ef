/*
 * Plain data shapes for the advanced options and money values of a rate request. Every option flag
 * is a non-nullable bool that defaults to false, so an unset option cannot be told apart from one
 * that is turned off. Every amount is a whole-number int, which differs from the decimal amounts
 * in the ship-side classes with the same names. No null-handling attribute is applied here.
 */
namespace EvlaVia.CarrierApi.Endicia.V1.Request.Rate
{
    public class AdvancedOptions
    {
        public bool non_machinable { get; set; }

        public bool saturday_delivery { get; set; }

        public bool delivered_duty_paid { get; set; }

        public bool hold_for_pickup { get; set; }

        public bool certified_mail { get; set; }

        public bool return_receipt { get; set; }

        public bool return_receipt_electronic { get; set; }

        public CollectOnDelivery collect_on_delivery { get; set; }

        public RegisteredMail registered_mail { get; set; }

        public bool sunday_delivery { get; set; }

        public bool holiday_delivery { get; set; }

        public bool restricted_delivery { get; set; }

        public bool notice_of_non_delivery { get; set; }

        public SpecialHandling special_handling { get; set; }

        public NoLabel no_label { get; set; }

        public bool is_pay_on_use { get; set; }

        public ReturnOptions return_options { get; set; }
    }

    /// <summary>
    /// Amount and currency pair; the int amount holds whole units only.
    /// </summary>
    public class CollectOnDelivery
    {
        public int amount { get; set; }

        public string currency { get; set; }
    }

    /// <summary>
    /// Names an insurance provider and an insured value.
    /// </summary>
    public class Insurance
    {
        public string insurance_provider { get; set; }

        public InsuredValue insured_value { get; set; }
    }

    public class InsuredValue
    {
        public int amount { get; set; }

        public string currency { get; set; }
    }

    public class NoLabel
    {
        public bool is_drop_off { get; set; }

        public bool is_prepackaged { get; set; }
    }

    /// <summary>
    /// Holds only a tax_id string.
    /// </summary>
    public class RecipientInfo
    {
        public string tax_id { get; set; }
    }

    public class RegisteredMail
    {
        public int amount { get; set; }

        public string currency { get; set; }
    }

    /// <summary>
    /// Holds a label ID string used by return options.
    /// </summary>
    public class ReturnOptions
    {
        public string outbound_label_id { get; set; }
    }

    public class SpecialHandling
    {
        public string special_contents_type { get; set; }

        public bool fragile { get; set; }
    }

    /// <summary>
    /// Has the same amount and currency shape as the other money classes in this file.
    /// </summary>
    public class UnitValue
    {
        public int amount { get; set; }

        public string currency { get; set; }
    }
}
