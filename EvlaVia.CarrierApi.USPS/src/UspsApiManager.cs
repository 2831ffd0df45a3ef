/*
 * Sends USPS rate requests to the domestic or international rate client, depending on whether the
 * ship-from and ship-to country codes match. It also holds string constants naming USPS services
 * and mail classes. UspsApiManager keeps the access token and mode it was built with and passes
 * them to a new rate client on each GetRates call, so no rate state carries over between calls.
 * UspsServices groups the service-name strings and includes a UspsMailClass instance of mail-class
 * identifiers.
 */
using EvlaVia.CarrierApi.Common;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.USPS.V1;
using System;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.USPS
{
	/// <summary>
	/// Rate provider that does no pricing itself: GetRates only picks a client and returns whatever
	/// that client produced.
	/// </summary>
	public class UspsApiManager : ApiProviderAbstract
	{
		/// <summary>
		/// Bearer token passed unchanged to each rate client; the manager neither refreshes nor
		/// checks it.
		/// </summary>
		private string accessToken;
		private Mode mode;
		private string baseUrl;

		public UspsApiManager(string accessToken, Mode mode)
		{
			this.accessToken = accessToken;
			this.mode = mode;
		}

		public override RateResponseModel GetRates(ShipFromModel FromAddress, ShipToModel ToAddress, List<ParcelModel> Boxes, string Service = null)
		{
			// The empty model is replaced in both branches below, so the value returned always
			// comes from one of the two clients.
			RateResponseModel rateResponse = new RateResponseModel();
			// Exact, case-sensitive string comparison: "US" and "US" go to the domestic client,
			// while "US" and "CA", "US" and "us", or a null on one side go to the international
			// one.
			if (FromAddress.CountryCodeIso == ToAddress.CountryCodeIso)
			{
				// A new client is built on every call with the same token and mode, so one manager
				// can serve many requests.
				V1.UspsRates uspsRates = new V1.UspsRates(accessToken, mode);
				rateResponse = uspsRates.GetRates(FromAddress, ToAddress, Boxes, Service);
			}
			else
			{
				// The international client prices each box separately. It keeps only the services
				// offered for every box and sums their rates across boxes.
				UspsInternationalRates uspsIntRates = new UspsInternationalRates(accessToken, mode);
				rateResponse = uspsIntRates.GetRates(FromAddress, ToAddress, Boxes, Service);
			}
			return rateResponse;
		}
	}

	/// <summary>
	/// Service names are readonly instance fields, so they are read through an instance. The first
	/// groups use underscore-joined values, and the later groups use space-separated values.
	/// </summary>
	public class UspsServices
	{
		#region get varibales

		// First-Class,
		public readonly string First_Class_Package_Service_Retail = "First-Class_Package_Service_-_Retail";

		// Priority
		public readonly string Priority_Mail = "Priority_Mail";
		/// <summary>
		/// Values keep hyphens where field names have underscores; for example,
		/// Priority_Mail_1_Day_Large_Flat_Rate_Box holds "Priority_Mail_1-Day_Large_Flat_Rate_Box".
		/// </summary>
		public readonly string Priority_Mail_1_Day_Large_Flat_Rate_Box = "Priority_Mail_1-Day_Large_Flat_Rate_Box";
		public readonly string Priority_Mail_1_Day_Medium_Flat_Rate_Box = "Priority_Mail_1-Day_Medium_Flat_Rate_Box";

		public readonly string Priority_Mail_1_Day_Small_Flat_Rate_Box = "Priority_Mail_1-Day_Small_Flat_Rate_Box";

		public readonly string Priority_Mail_2_Day_Large_Flat_Rate_Box = "Priority_Mail_2-Day_Large_Flat_Rate_Box";

		public readonly string Priority_Mail_2_Day_Medium_Flat_Rate_Box = "Priority_Mail_2-Day_Medium_Flat_Rate_Box";

		public readonly string Priority_Mail_2_Day_Small_Flat_Rate_Box = "Priority_Mail_2-Day_Small_Flat_Rate_Box";

		public readonly string Priority_Mail_3_Day_Large_Flat_Rate_Box = "Priority_Mail_3-Day_Large_Flat_Rate_Box";

		public readonly string Priority_Mail_3_Day_Medium_Flat_Rate_Box = "Priority_Mail_3-Day_Medium_Flat_Rate_Box";

		public readonly string Priority_Mail_3_Day_Small_Flat_Rate_Box = "Priority_Mail_3-Day_Small_Flat_Rate_Box";

		// Priority Mail Express,

		public readonly string Priority_Mail_Express_1_Day = "Priority_Mail_Express_1-Day";

		// USPS_Ground_Advantage
		public readonly string USPS_Ground_Advantage = "USPS_Ground_Advantage";

		/// <summary>
		/// Each UspsServices instance creates its own UspsMailClass, so mail-class identifiers can
		/// be reached as services.MailClass.PRIORITY_MAIL and similar.
		/// </summary>
		public UspsMailClass MailClass = new UspsMailClass();

		// Bound_Printed_Matter
		public readonly string Bound_Printed_Matter_Machinable_DNDC_Presorted = "Bound Printed Matter Machinable DNDC Presorted";
		/// <summary>
		/// The Bound Printed Matter names vary only by Machinable or Irregular and by the entry
		/// suffix that follows (DNDC, DSCF, DDU, or none).
		/// </summary>
		public readonly string Bound_Printed_Matter_Machinable_DSCF_Presorted = "Bound Printed Matter Machinable DSCF Presorted";
		public readonly string Bound_Printed_Matter_Irregular_DNDC_Presorted = "Bound Printed Matter Irregular DNDC Presorted";
		public readonly string Bound_Printed_Matter_Irregular_DDU_Presorted = "Bound Printed Matter Irregular DDU Presorted";
		public readonly string Bound_Printed_Matter_Irregular_Presorted = "Bound Printed Matter Irregular Presorted";
		public readonly string Bound_Printed_Matter_Machinable_Presorted = "Bound Printed Matter Machinable Presorted";
		public readonly string Bound_Printed_Matter_Irregular_DSCF_Presorted = "Bound Printed Matter Irregular DSCF Presorted";
		public readonly string Bound_Printed_Matter_Machinable_DDU_Presorted = "Bound Printed Matter Machinable DDU Presorted";

		// Library_Mail
		public readonly string Library_Mail_Machinable_5_digit = "Library Mail Machinable 5-digit";
		/// <summary>
		/// Library Mail names combine the Machinable or Irregular shape with a Basic or 5-digit
		/// level.
		/// </summary>
		public readonly string Library_Mail_Machinable_Basic = "Library Mail Machinable Basic";
		public readonly string Library_Mail_Irregular_5_digit = "Library Mail Irregular 5-digit";
		public readonly string Library_Mail_Irregular_Basic = "Library Mail Irregular Basic";

		// Media_Mail
		public readonly string Media_Mail_Machinable_Basic = "Media Mail Machinable Basic";
		public readonly string Media_Mail_Machinable_5_digit = "Media Mail Machinable 5-digit";
		public readonly string Media_Mail_Irregular_Basic = "Media Mail Irregular Basic";
		public readonly string Media_Mail_Irregular_5_digit = "Media Mail Irregular 5-digit";

		/// <summary>
		/// Parcel_Select
		/// </summary>
		public readonly string Parcel_Select_Machinable_DDU_Single_piece = "Parcel Select Machinable DDU Single-piece";

		public readonly string Parcel_Select_Machinable_DNDC_Single_piece = "Parcel Select Machinable DNDC Single-piece";
		public readonly string Parcel_Select_Machinable_DSCF_SCF = "Parcel Select Machinable DSCF SCF";
		public readonly string Parcel_Select_Machinable_DHUB_Single_piece = "Parcel Select Machinable DHUB Single-piece";

		// Priority_Mail
		public readonly string Priority_Mail_Padded_Flat_Rate_Envelope = "Priority Mail Padded Flat Rate Envelope";

		/// <summary>
		/// Cubic names come in Soft Pack and Non-Soft Pack variants, each with tiers 1 to 3, so
		/// there are six strings per mail class.
		/// </summary>
		public readonly string Priority_Mail_Machinable_Cubic_Soft_Pack_Tier_1 = "Priority Mail Machinable Cubic Soft Pack Tier 1";

		public readonly string Priority_Mail_Machinable_Cubic_Soft_Pack_Tier_2 = "Priority Mail Machinable Cubic Soft Pack Tier 2";

		public readonly string Priority_Mail_Machinable_Cubic_Soft_Pack_Tier_3 = "Priority Mail Machinable Cubic Soft Pack Tier 3";

		public readonly string Priority_Mail_Machinable_Cubic_Non_Soft_Pack_Tier_1 = "Priority Mail Machinable Cubic Non-Soft Pack Tier 1";

		public readonly string Priority_Mail_Machinable_Cubic_Non_Soft_Pack_Tier_2 = "Priority Mail Machinable Cubic Non-Soft Pack Tier 2";

		public readonly string Priority_Mail_Machinable_Cubic_Non_Soft_Pack_Tier_3 = "Priority Mail Machinable Cubic Non-Soft Pack Tier 3";
		public readonly string Priority_Mail_Machinable_Single_piece = "Priority Mail Machinable Single-piece";

		// Priority_Mail_Express
		public readonly string Priority_Mail_Express_Machinable_Single_piece = "Priority Mail Express Machinable Single-piece";

		public readonly string Priority_Mail_Express_Padded_Flat_Rate_Envelope = "Priority Mail Express Padded Flat Rate Envelope";

		public readonly string Priority_Mail_Legal_Flat_Rate_Envelope = "Priority Mail Legal Flat Rate Envelope";

		public readonly string Priority_Mail_Flat_Rate_Envelope = "Priority Mail Flat Rate Envelope";

		//Connect_Local
		public readonly string Connect_Local_Machinable_DDU_ = "Connect Local Machinable DDU ";

		public readonly string Connect_Local_Machinable_DDU_Flat_Rate_Box = "Connect Local Machinable DDU Flat Rate Box";

		public readonly string Connect_Local_Machinable_DDU_Large_Flat_Rate_Bag = "Connect Local Machinable DDU Large Flat Rate Bag";
		public readonly string Connect_Local_Machinable_DDU_Small_Flat_Rate_Bag = "Connect Local Machinable DDU Small Flat Rate Bag";

		//Connect_Regional
		public readonly string Conect_Reg_Parcel_Select_Machinable_DNDC_Single_piece = "Parcel Select Machinable DNDC Single-piece";

		/// <summary>
		/// The Conect_Reg_ fields hold exactly the same strings as the matching Parcel_Select
		/// fields above, so comparing against either gives the same result.
		/// </summary>
		public readonly string Conect_Reg_Parcel_Select_Machinable_DSCF_SCF = "Parcel Select Machinable DSCF SCF";
		public readonly string Conect_Reg_Parcel_Select_Machinable_DHUB_Single_piece = "Parcel Select Machinable DHUB Single-piece";

		//USPS_Ground_Advantage
		public readonly string USPS_Ground_Advantage_Machinable_Cubic_Soft_Pack_Tier_1 = "USPS Ground Advantage Machinable Cubic Soft Pack Tier 1";

		/// <summary>
		/// These Ground Advantage cubic names follow the same Soft Pack / Non-Soft Pack and tier 1
		/// to 3 pattern as the Priority Mail cubic names.
		/// </summary>
		public readonly string USPS_Ground_Advantage_Machinable_Cubic_Soft_Pack_Tier_2 = "USPS Ground Advantage Machinable Cubic Soft Pack Tier 2";

		public readonly string USPS_Ground_Advantage_Machinable_Cubic_Soft_Pack_Tier_3 = "USPS Ground Advantage Machinable Cubic Soft Pack Tier 3";

		public readonly string USPS_Ground_Advantage_Machinable_Cubic_Non_Soft_Pack_Tier_1 = "USPS Ground Advantage Machinable Cubic Non-Soft Pack Tier 1";

		public readonly string USPS_Ground_Advantage_Machinable_Cubic_Non_Soft_Pack_Tier_2 = "USPS Ground Advantage Machinable Cubic Non-Soft Pack Tier 2";

		public readonly string USPS_Ground_Advantage_Machinable_Cubic_Non_Soft_Pack_Tier_3 = "USPS Ground Advantage Machinable Cubic Non-Soft Pack Tier 3";

		public readonly string USPS_Ground_Advantage_Machinable_Single_piece = "USPS Ground Advantage Machinable Single-piece";

		#endregion get varibales
	}

	/// <summary>
	/// Mail-class identifiers in upper case with underscores. The fields are public and not
	/// readonly, so a change on one instance does not affect other instances.
	/// </summary>
	public class UspsMailClass
	{
		public string USPS_GROUND_ADVANTAGE = "USPS_GROUND_ADVANTAGE";
		public string USPS_CONNECT_REGIONAL = "USPS_CONNECT_REGIONAL";
		public string USPS_CONNECT_LOCAL = "USPS_CONNECT_LOCAL";
		public string PARCEL_SELECT = "PARCEL_SELECT";
		public string BOUND_PRINTED_MATTER = "BOUND_PRINTED_MATTER";
		public string LIBRARY_MAIL = "LIBRARY_MAIL";
		public string MEDIA_MAIL = "MEDIA_MAIL";
		public string PRIORITY_MAIL_EXPRESS = "PRIORITY_MAIL_EXPRESS";
		public string PRIORITY_MAIL = "PRIORITY_MAIL";
		public string USPS_GROUND_ADVANTAGE_MACHINEABLE_SINGLE_PIECE = "USPS_GROUND_ADVANTAGE_MACHINEABLE_SINGLE_PIECE";
	}
}
