/*
 * Fills the shipment's Reference1, Reference3 and delivery instructions from the SpeeDee Portal
 * additional-field settings. Each saved setting is either used as fixed text or evaluated as a
 * formula against the ship request, and the result is then passed through the sample data
 * factory's cleaning. Delivery notes fall back to the order's existing special instructions when
 * the configured value ends up empty. The resolve helpers are public and static and take the
 * evaluator as a delegate, so they run without a transformer instance.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Windows.Carriers.SpeeDeePortal;
using System;

namespace EvlaVia.Library.Transformers.Inbound.SpeeDeePortal
{
    public class SpeeDeePortalGeneralTransformer : GeneralTransformer
    {
        internal override void InitializeConfigurationFields()
        {

        }

        internal override void CarrierSpecificTransformation()
        {
            var additionalFields = Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields;
            var shipmentInformation = shipRequest.ShipmentInformation;
            // Formula evaluator handed to the resolvers; it is only called for settings that are
            // neither fixed nor blank.
            Func<string, string> evaluateText = value => FormulaHelper.GetStringResult(value, shipRequest);

            var reference = ResolveReference(additionalFields.IsFixedReference1, additionalFields.Reference1, evaluateText);
            var thirdReference = ResolveReference(additionalFields.IsFixedReference3, additionalFields.Reference3, evaluateText);
            // The order's current special instructions are read here as the fallback, which has to
            // happen before they are overwritten below.
            var deliveryNotes = ResolveDeliveryNotes(additionalFields.IsFixedDeliveryNotes,
                                                     additionalFields.DeliveryNotes,
                                                     shipmentInformation.SpecialInstructionsForDelivery,
                                                     evaluateText);

            shipmentInformation.Reference1 = reference;
            shipmentInformation.Reference3 = thirdReference;
            shipmentInformation.SpecialInstructionsForDelivery = deliveryNotes;
        }

        public static string ResolveReference(bool isFixed, string savedValue, Func<string, string> evaluate)
        {
            return SpeeDeePortalSampleDataFactory.CleanReference(Evaluate(isFixed, savedValue, evaluate, "Reference"));
        }

        public static string ResolveDeliveryNotes(bool isFixed, string savedValue, string orderValue, Func<string, string> evaluate)
        {
            var notes = SpeeDeePortalSampleDataFactory.CleanDeliveryNotes(Evaluate(isFixed, savedValue, evaluate, "Delivery Notes"));
            // Example: a blank setting gives "", so the cleaned order value is used instead.
            return notes.Length > 0 ? notes : SpeeDeePortalSampleDataFactory.CleanDeliveryNotes(orderValue);
        }

        private static string Evaluate(bool isFixed, string savedValue, Func<string, string> evaluate, string fieldName)
        {
            if (string.IsNullOrWhiteSpace(savedValue))
            {
                return "";
            }

            if (isFixed)
            {
                return savedValue;
            }

            // A failing formula is logged with the field name and yields "" rather than stopping
            // the transformation.
            try
            {
                return evaluate(savedValue) ?? "";
            }
            catch (Exception exception)
            {
                LogHelper.LogMessage("SpeeDee Portal: the " + fieldName + " mapping could not be worked out, so it is left blank: " + exception.Message);
                return "";
            }
        }
    }
}
