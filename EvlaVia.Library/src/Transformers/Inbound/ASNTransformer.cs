/*
 * Builds shipment-notice email settings for an inbound ship request from the ERP order options.
 * Transform stores the request, then fills the notice only when the first configured address is
 * non-blank. Otherwise nothing is built, the request's ASN is left as is, and PopulateStrFields is
 * not called. Flags are copied as they are, while addresses and some text are evaluated by
 * FormulaHelper against the request.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using C = EvlaVia.Configuration.ERP;

namespace EvlaVia.Library.Transformers.Inbound
{
	public abstract class ASNTransformer
	{
		/// <summary>
		/// Set by Transform before the notice is filled, so FormulaHelper calls and
		/// PopulateStrFields overrides see the current request.
		/// </summary>
		protected ShipRequest shipRequest;
		public void Transform(ShipRequest shipRequest)
		{
			this.shipRequest = shipRequest;
			FillInEmailNotifications();
		}

		/// <summary>
		/// Only EmailAddress1 gates the block; slots two to five are filled even if their own
		/// address is blank.
		/// </summary>
		private void FillInEmailNotifications()
		{
			SLASN asn = new SLASN();
			var en = Config.ERP.OrderOptions.EmailNotifications;
			// bulk email fields
			if (!string.IsNullOrWhiteSpace(en.EmailAddress1))
			{
				asn.IsShipNotify1 = en.IsShipNotify1;
				asn.IsShipNotify2 = en.IsShipNotify2;
				asn.IsShipNotify3 = en.IsShipNotify3;
				asn.IsShipNotify4 = en.IsShipNotify4;
				asn.IsShipNotify5 = en.IsShipNotify5;
				asn.IsDeliveryNotify1 = en.IsDeliveryNotify1;
				asn.IsDeliveryNotify2 = en.IsDeliveryNotify2;
				asn.IsDeliveryNotify3 = en.IsDeliveryNotify3;
				asn.IsDeliveryNotify4 = en.IsDeliveryNotify4;
				asn.IsDeliveryNotify5 = en.IsDeliveryNotify5;
				asn.IsExceptionNotify1 = en.IsExceptionNotify1;
				asn.IsExceptionNotify2 = en.IsExceptionNotify2;
				asn.IsExceptionNotify3 = en.IsExceptionNotify3;
				asn.IsExceptionNotify4 = en.IsExceptionNotify4;
				asn.IsExceptionNotify5 = en.IsExceptionNotify5;
				asn.IsInTransitNotify1 = en.IsInTransitNotify1;
				asn.IsInTransitNotify2 = en.IsInTransitNotify2;
				asn.IsInTransitNotify3 = en.IsInTransitNotify3;
				asn.IsInTransitNotify4 = en.IsInTransitNotify4;
				asn.IsInTransitNotify5 = en.IsInTransitNotify5;
				asn.IsPackList1 = en.IsPackList1;
				asn.IsPackList2 = en.IsPackList2;
				asn.IsPackList3 = en.IsPackList3;
				asn.IsPackList4 = en.IsPackList4;
				asn.IsPackList5 = en.IsPackList5;

				string stringResult = FormulaHelper.GetStringResult(en.EmailAddress1, shipRequest);
				// One formula result feeds both outputs. For example, with only IsPackList1 true,
				// EmailAddress1 becomes empty while PackListEmailAddress1 gets the result.
				asn.EmailAddress1 = asn.IsShipNotify1 || asn.IsDeliveryNotify1 || asn.IsExceptionNotify1 || asn.IsInTransitNotify1 ? stringResult : "";
				asn.PackListEmailAddress1 = asn.IsPackList1 ? stringResult : "";

				stringResult = FormulaHelper.GetStringResult(en.EmailAddress2, shipRequest);
				asn.EmailAddress2 = asn.IsShipNotify2 || asn.IsDeliveryNotify2 || asn.IsExceptionNotify2 || asn.IsInTransitNotify2 ? stringResult : "";
				asn.PackListEmailAddress2 = asn.IsPackList2 ? stringResult : "";

				stringResult = FormulaHelper.GetStringResult(en.EmailAddress3, shipRequest);
				asn.EmailAddress3 = asn.IsShipNotify3 || asn.IsDeliveryNotify3 || asn.IsExceptionNotify3 || asn.IsInTransitNotify3 ? stringResult : "";
				asn.PackListEmailAddress3 = asn.IsPackList3 ? stringResult : "";

				stringResult = FormulaHelper.GetStringResult(en.EmailAddress4, shipRequest);
				asn.EmailAddress4 = asn.IsShipNotify4 || asn.IsDeliveryNotify4 || asn.IsExceptionNotify4 || asn.IsInTransitNotify4 ? stringResult : "";
				asn.PackListEmailAddress4 = asn.IsPackList4 ? stringResult : "";

				stringResult = FormulaHelper.GetStringResult(en.EmailAddress5, shipRequest);
				asn.EmailAddress5 = asn.IsShipNotify5 || asn.IsDeliveryNotify5 || asn.IsExceptionNotify5 || asn.IsInTransitNotify5 ? stringResult : "";
				asn.PackListEmailAddress5 = asn.IsPackList5 ? stringResult : "";

				// The failed address and subject line are copied verbatim, while the pack-list
				// subject is evaluated.
				asn.FailedEmailAddress = en.FailedEmailAddress;

				asn.SubjectLine = en.SubjectLine;
				asn.PackListSubject = FormulaHelper.GetStringResult(en.PackListSubjectLine, shipRequest);

				// With IsFixedMemo the memo is taken as literal text rather than a formula.
				if (en.IsFixedMemo)
					asn.Memo = en.Memo;
				else
					asn.Memo = FormulaHelper.GetStringResult(en.Memo, shipRequest);

				// Attached before the hook runs, so an override can read or extend
				// shipRequest.ASN.
				shipRequest.ASN = asn;
				PopulateStrFields();
			}
		}

		/// <summary>
		/// Empty by default, and it runs only when a notice was built.
		/// </summary>
		protected virtual void PopulateStrFields()
		{
		}
	}
}
