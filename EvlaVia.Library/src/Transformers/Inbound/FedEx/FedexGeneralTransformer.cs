/*
 * Adjusts a FedEx ship request in place before it is sent on. InitializeConfigurationFields copies
 * the alternate account and sender-profile settings into inherited fields.
 * CarrierSpecificTransformation then runs four steps in a fixed order against the shared
 * shipRequest: it turns boolean flags into text, resolves delivery instructions, fills per-parcel
 * references and reformats the ship date. Configured values follow one pattern throughout: when
 * the matching IsFixed flag is set, the text is used literally; otherwise it is passed with
 * shipRequest to FormulaHelper and its string result is used.
 */
using System;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound.FedEx
{
    public class FedexGeneralTransformer : GeneralTransformer
    {
        #region [Overriden Methods]

        internal override void InitializeConfigurationFields()
        {
            isFixedAccountNumber = Configuration.Config.Carrier.FedEx.GeneralSetup.Accounts.IsFixedAlternateAccount;
            isFixedProfile = Configuration.Config.Carrier.FedEx.GeneralSetup.SenderProfiles.IsFixedAlternateProfile;
            profileField = Configuration.Config.Carrier.FedEx.GeneralSetup.SenderProfiles.AlternateProfile;
            accountNumberField = Configuration.Config.Carrier.FedEx.GeneralSetup.Accounts.AlternateAccount;
        }

        internal override void CarrierSpecificTransformation()
        {
            PerformCarrierServiceTransformation();
            GetAdditionalReferences();
            GetParcelReferences();
            FormatShipDate();
        }

        #endregion

        #region [Private Methods]

        private void PerformCarrierServiceTransformation()
        {
            // Saturday delivery is written as "True" or "False" text alongside the boolean.
            if (shipRequest.ShipmentInformation.IsSaturdayDel)
            {
                shipRequest.ShipmentInformation.IsSaturdayDelStr = "True";
            }
            else
            {
                shipRequest.ShipmentInformation.IsSaturdayDelStr = "False";
            }

            // Any shipment type other than the exact name of ShipmentType.Parcel, compared
            // case-sensitively, counts as freight. A type of "Parcel" gives "False", and anything
            // else, including null, gives "True".
            if (shipRequest.CarrierService.ShipmentType != ShipmentType.Parcel.ToString())
            {
                shipRequest.ShipmentInformation.IsFreightStr = "True";
            }
            else
            {
                shipRequest.ShipmentInformation.IsFreightStr = "False";
            }
        }

        private void GetAdditionalReferences()
        {
            // The raw setting is assigned first, so a fixed value needs no further work. When the
            // setting is not fixed, the formula result overwrites it, even if that result is
            // empty.
            var specialInstructionsForDelivery = Configuration.Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.DeliveryInstrs;
            shipRequest.ShipmentInformation.SpecialInstructionsForDelivery = specialInstructionsForDelivery;

            if (!Configuration.Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.IsFixedDeliveryInstrs)
            {
                shipRequest.ShipmentInformation.SpecialInstructionsForDelivery = FormulaHelper.GetStringResult(specialInstructionsForDelivery, shipRequest);
            }
        }

        /// <summary>
        /// Get the parcel references.
        /// </summary>
        private void GetParcelReferences()
        {
            // This setting is read once for the whole loop. It names which reference slot an auto
            // pick-and-ship parcel keeps from its original data.
            string autoPickAndShipReferenceField = Configuration.Config.ERP.OrderOptions.OrderProcessing.AutoPickAndShipReferenceField;

            foreach (Parcel parcel in shipRequest.Parcels)
            {
                // Takes a snapshot of the incoming references before any are overwritten, so the
                // auto pick-and-ship step below can restore one of them.
                string shipRequestParcelsReference1 = parcel.Reference1;
                string shipRequestParcelsReference2 = parcel.Reference2;
                string shipRequestParcelsReference3 = parcel.Reference3;
                string shipRequestParcelsReference4 = parcel.Reference4;
                string shipRequestParcelsReference5 = parcel.Reference5;
                string Reference1 = "", Reference2 = "", Reference3 = "", Reference4 = "", Reference5 = "";
                // The configuration is read again for each parcel, and formulas receive
                // shipRequest rather than the parcel, so every parcel's references come from the
                // same expressions.
                var customerReferences = Configuration.Config.Carrier.FedEx.GeneralSetup.BillingDetails.CustomerReferences;

                // All five slots follow the same rule: a blank or whitespace-only setting is
                // skipped, an empty result leaves the parcel's existing reference untouched, and
                // only a non-empty result replaces it. Reference1 comes from customer references,
                // Reference2 from the PO number, Reference3 from department notes, Reference4 from
                // the invoice number and Reference5 from the shipment ID.
                if (!string.IsNullOrWhiteSpace(customerReferences))
                {
                    if (Configuration.Config.Carrier.FedEx.GeneralSetup.BillingDetails.IsFixedCustomerReferences)
                    {
                        Reference1 = customerReferences;
                    }
                    else
                    {
                        Reference1 = FormulaHelper.GetStringResult(customerReferences, shipRequest);
                    }
                }

                if (!string.IsNullOrEmpty(Reference1))
                {
                    parcel.Reference1 = Reference1;
                }

                var pONumber = Configuration.Config.Carrier.FedEx.GeneralSetup.BillingDetails.PONumber;

                if (!string.IsNullOrWhiteSpace(pONumber))
                {
                    if (Configuration.Config.Carrier.FedEx.GeneralSetup.BillingDetails.IsFixedPONumber)
                    {
                        Reference2 = pONumber;
                    }
                    else
                    {
                        Reference2 = FormulaHelper.GetStringResult(pONumber, shipRequest);
                    }
                }

                if (!string.IsNullOrEmpty(Reference2))
                {
                    parcel.Reference2 = Reference2;
                }

                var departmentNotes = Configuration.Config.Carrier.FedEx.GeneralSetup.BillingDetails.DepartmentNotes;

                if (!string.IsNullOrWhiteSpace(departmentNotes))
                {
                    if (Configuration.Config.Carrier.FedEx.GeneralSetup.BillingDetails.IsFixedDepartmentNotes)
                    {
                        Reference3 = departmentNotes;
                    }
                    else
                    {
                        Reference3 = FormulaHelper.GetStringResult(departmentNotes, shipRequest);
                    }
                }

                if (!string.IsNullOrEmpty(Reference3))
                {
                    parcel.Reference3 = Reference3;
                }

                var invNum = Configuration.Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.InvoiceNumber;

                if (!string.IsNullOrWhiteSpace(invNum))
                {
                    if (Configuration.Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.IsFixedInvoiceNumber)
                    {
                        Reference4 = invNum;
                    }
                    else
                    {
                        Reference4 = FormulaHelper.GetStringResult(invNum, shipRequest);
                    }
                }

                if (!string.IsNullOrEmpty(Reference4))
                {
                    parcel.Reference4 = Reference4;
                }

                var shipmentIDField = Configuration.Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.ShipmentID;

                if (!string.IsNullOrWhiteSpace(shipmentIDField))
                {
                    if (Configuration.Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.IsFixedShipmentID)
                    {
                        Reference5 = shipmentIDField;
                    }
                    else
                    {
                        Reference5 = FormulaHelper.GetStringResult(shipmentIDField, shipRequest);
                    }
                }

                if (!string.IsNullOrEmpty(Reference5))
                {
                    parcel.Reference5 = Reference5;
                }

                // This runs after all five slots are filled, so it overrides configured values.
                // Example: with the setting "Reference2", an original Reference2 of "A1" and a PO
                // formula result of "B2", the parcel ends with "A1" in Reference2 while the other
                // slots keep their configured values.
                if (parcel.IsAutoPickAndShip)
                {
                    // The setting is lower-cased, so its case does not matter. A value matching
                    // none of the five names leaves every slot as configured.
                    switch (autoPickAndShipReferenceField.ToLower())
                    {
                        case "reference1":
                            parcel.Reference1 = shipRequestParcelsReference1;
                            break;

                        case "reference2":
                            parcel.Reference2 = shipRequestParcelsReference2;
                            break;

                        case "reference3":
                            parcel.Reference3 = shipRequestParcelsReference3;
                            break;

                        case "reference4":
                            parcel.Reference4 = shipRequestParcelsReference4;
                            break;

                        case "reference5":
                            parcel.Reference5 = shipRequestParcelsReference5;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Format ShipDate for FedEx API
        /// </summary>
        private void FormatShipDate()
        {
            // TryParse uses the current culture. If the text cannot be parsed, ShipDate keeps its
            // original value; otherwise it becomes year-month-day with a four-digit year and a
            // two-digit month and day.
            if (DateTime.TryParse(shipRequest.ShipmentInformation.ShipDate, out DateTime parsedDate))
            {
                shipRequest.ShipmentInformation.ShipDate = parsedDate.ToString("yyyy-MM-dd");
            }
        }
        #endregion
    }
}
