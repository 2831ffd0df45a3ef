/*
 * Builds a DhlLabelRequest and sends it through the generated DhlWebApiClient's GetLabel call. One
 * overload sets up the binding in code and fills the request with literal sample values, then
 * checks the reply for errors and writes the label image to disk. The other overload loads its
 * binding from a named endpoint configuration and maps the sender, recipient and first parcel from
 * a ShipRequest. Both overloads copy the base-class credentials and test flag and fix the image
 * format, label type and size. Both close the client on success, and on any exception they abort
 * it and rethrow.
 */
using EvlaVia.Configuration.Entities;
using System;
using System.Linq;
using EvlaVia.CarrierApi.FirstMileAPI.APIService;
using System.ServiceModel;
using System.Xml;
using System.IO;

namespace EvlaVia.CarrierApi.FirstMileAPI
{
    /// <summary>
    /// Each GenerateLabel call creates its own client and request, so only the constructor values
    /// are shared between calls.
    /// </summary>
    public class DhlLabelRequestApi : BaseFirstMileRequest
    {
        public DhlLabelRequestApi(string username, string password, int mailerId, bool isTest) : base(username, password, mailerId, isTest)
        {
        }

        /// <summary>
        /// Takes no input and returns nothing. It reports failure only by throwing an exception.
        /// </summary>
        public void GenerateLabel()
        {
            // The size limits are raised to Int32.MaxValue so that a large label image in the
            // reply is not rejected by the binding's default 65536-byte message limit.
            BasicHttpBinding binding = new BasicHttpBinding()
            {
                MaxReceivedMessageSize = Int32.MaxValue,
                MaxBufferSize = Int32.MaxValue,
                MaxBufferPoolSize = Int32.MaxValue,
                AllowCookies = true
            };
            // The array and string content limits are lifted for the same reason. MaxDepth stays
            // at 32, which still limits how deeply the XML in the reply can nest.
            XmlDictionaryReaderQuotas quotas = new XmlDictionaryReaderQuotas();

            quotas.MaxArrayLength = Int32.MaxValue;
            quotas.MaxStringContentLength = Int32.MaxValue;
            quotas.MaxDepth = 32;
            binding.ReaderQuotas = quotas;
            // Transport mode makes the binding use HTTPS. A BasicHttpBinding in None mode rejects
            // an https endpoint address.
            binding.Security.Mode = BasicHttpSecurityMode.Transport;

            // The endpoint is fixed in code, so this overload does not read any endpoint
            // configuration.
            EndpointAddress endpoint = new EndpointAddress("https://ifslabelservice.com/api/DhlApi.svc");
            DhlWebApiClient client = new DhlWebApiClient(binding, endpoint);

            var labelRequest = new DhlLabelRequest();

            labelRequest.UserCredentials = new Credentials();
            labelRequest.UserCredentials.Username = this.Username;
            labelRequest.UserCredentials.Password = this.Password;
            labelRequest.UserCredentials.MailerId = this.MailerId;
            

            labelRequest.IsTest = this.IsTest;

            // These three values are the same in both overloads.
            labelRequest.LabelImageFormat = ImageFormat.Png;
            labelRequest.LabelType = DomesticLabelType.DhlSmParcelPlusGround;
            labelRequest.LabelSize = LabelSize.Label4X6;
            labelRequest.ShipToAddress = new Address();
            labelRequest.ShipToAddress.Name = "Test";
            labelRequest.ShipToAddress.CompanyName = "My Company";
            labelRequest.ShipToAddress.Address1 =  "200 Example Ave.";

            labelRequest.ShipToAddress.Address2 =  "";
            labelRequest.ShipToAddress.City = "San Francisco";
            labelRequest.ShipToAddress.Region = "CA";
            labelRequest.ShipToAddress.RegionCode = "94117";
            labelRequest.ShipToAddress.Country = "United States";
            labelRequest.ShipToAddress.CountryCode = "US";

            labelRequest.PackageDetail = new PackageDetails();
            // A single PackageInfo is created, so index 0 and FirstOrDefault below both refer to
            // it.
            labelRequest.PackageDetail.Packages = new PackageInfo[] { new PackageInfo() };
            labelRequest.PackageDetail.Packages[0].SpecialServices = new SpecialServicesData();
            labelRequest.PackageDetail.Packages[0].SpecialServices.DangerousGoodsData = new DangerousGoodsInfo();

            labelRequest.PackageDetail.Packages.FirstOrDefault().SpecialServices.DangerousGoodsData.DangerousGoodsTypeCode = DangerousGoodsCodes.ORMD;
            // The array was just given one element, so package is not null here. The block
            // replaces the special-services objects set above with new ones, then adds an
            // emergency contact number and the dangerous-goods service type.
            PackageInfo package = labelRequest.PackageDetail.Packages.FirstOrDefault();
            if (package != null)
            {
                package.SpecialServices = new SpecialServicesData();
                package.SpecialServices.DangerousGoodsData = new DangerousGoodsInfo();
                package.SpecialServices.DangerousGoodsData.DangerousGoodsTypeCode = DangerousGoodsCodes.ORMD;
                package.SpecialServices.DangerousGoodsData.EmergencyContactNumber = "1112223333";
                package.SpecialServices.SpecialServicesTypes = new[] { SpecialServicesType.DANGEROUS_GOODS };
            }
            //end of special services

            labelRequest.FromAddress = new APIService.Address();
            labelRequest.FromAddress.Name = "Jane Sample";
            labelRequest.FromAddress.CompanyName = "Sample Goods";
            labelRequest.FromAddress.Address1 = "100 Example Way";
            labelRequest.FromAddress.Address2 = "";
            labelRequest.FromAddress.City = "Sampletown";
            labelRequest.FromAddress.Region = "AZ";
            labelRequest.FromAddress.RegionCode = "85000";
            labelRequest.FromAddress.Country = "United States";
            labelRequest.FromAddress.CountryCode = "US";
            labelRequest.FromAddress.Email = "jane.sample@sample-goods.example";
            labelRequest.FromAddress.PhoneNumber = "555-010-0100";

            //Dimensions and Weight
            labelRequest.PackageDimensions = new PackageDimensions();
            labelRequest.PackageDimensions.WidthInches = 2;
            labelRequest.PackageDimensions.HeightInches = 2;
            labelRequest.PackageDimensions.LengthInches = 2;
            // Only the pound weight is set, so the ounce and kilogram weights stay at zero.
            labelRequest.WeightLbs = 12M;

            try
            {
                var response = client.GetLabel(labelRequest);

                // Any error entry counts as failure. The exception thrown here is caught below, so
                // the client is aborted before the exception leaves the method.
                var hasErrors = response.Errors.Length > 0;
                if (hasErrors)
                {
                    // Each error is turned into text and joined with "; ", so two errors A and B
                    // read "A; B".
                    throw new InvalidOperationException("The label service returned errors: " + string.Join("; ", response.Errors));
                }

                // The bytes go to a file under Logs in the application base directory, overwriting
                // any earlier file. If that folder does not exist, File.WriteAllBytes throws and
                // control passes to the catch block.
                File.WriteAllBytes(AppDomain.CurrentDomain.BaseDirectory + "Logs/FirstMileLabel", response.LabelImage);

                // This line is reached only after the call, the error check and the file write
                // have all succeeded.
                client.Close();
            }
            catch
            {
                // Abort tears the channel down without the graceful close, which can itself throw
                // on a faulted channel. The bare throw keeps the original exception and its stack
                // trace.
                client.Abort();
                throw;
            }
        }

        /// <summary>
        /// Generates a label for the given ship request, using the "DhlApiSecure" endpoint configuration.
        /// </summary>
        /// <param name="shipRequest"></param>
        public void GenerateLabel(ShipRequest shipRequest)
        {
            // The binding and address come from the endpoint configuration named DhlApiSecure, so
            // transport settings for this overload live in the application config rather than in
            // code.
            DhlWebApiClient client = new DhlWebApiClient("DhlApiSecure");

            var labelRequest = new DhlLabelRequest();

            labelRequest.UserCredentials = new Credentials();
            labelRequest.UserCredentials.Username = this.Username;
            labelRequest.UserCredentials.Password = this.Password;
            labelRequest.UserCredentials.MailerId = this.MailerId;            

            labelRequest.IsTest = this.IsTest;

            labelRequest.LabelImageFormat = ImageFormat.Png;
            labelRequest.LabelType = DomesticLabelType.DhlSmParcelPlusGround;
            labelRequest.LabelSize = LabelSize.Label4X6;
            
            //To Address
            var shipTo = shipRequest.ShipTo;    
            // Attention becomes the recipient name. PostalCode goes into RegionCode, the same
            // field the literal overload fills with a zip code.
            labelRequest.ShipToAddress = new Address();
            labelRequest.ShipToAddress.Name = shipTo.Attention;
            labelRequest.ShipToAddress.CompanyName = shipTo.Company;
            labelRequest.ShipToAddress.Address1 = shipTo.Address1;

            labelRequest.ShipToAddress.Address2 = shipTo.Address2;
            labelRequest.ShipToAddress.City = shipTo.City;            
            labelRequest.ShipToAddress.RegionCode = shipTo.PostalCode;            
            labelRequest.ShipToAddress.Country = shipTo.CountryName;
            labelRequest.ShipToAddress.CountryCode = shipTo.CountryCodeIso;
            labelRequest.ShipToAddress.PhoneNumber = shipTo.Telephone;

            var shipFrom = shipRequest.ShipFrom;
            labelRequest.FromAddress = new APIService.Address();            
            labelRequest.FromAddress.Name = shipFrom.Attention;
            labelRequest.FromAddress.CompanyName = shipFrom.Company;
            labelRequest.FromAddress.Address1 = shipFrom.Address1;
            labelRequest.FromAddress.Address2 = shipFrom.Address2;
            labelRequest.FromAddress.City = shipFrom.City;
            // The sender address also takes its region from StateProvinceCounty, plus an email and
            // a phone number.
            labelRequest.FromAddress.Region = shipFrom.StateProvinceCounty;
            labelRequest.FromAddress.RegionCode = shipFrom.PostalCode;
            labelRequest.FromAddress.Country = shipFrom.CountryName;
            labelRequest.FromAddress.CountryCode = shipFrom.CountryCodeIso;
            labelRequest.FromAddress.Email = shipFrom.Email;
            labelRequest.FromAddress.PhoneNumber = shipFrom.Telephone;
           
            //Dimensions and Weight
            labelRequest.PackageDimensions = new PackageDimensions();
            // Only the first parcel is sent. First throws InvalidOperationException when Parcels
            // is empty, before the service is called.
            var parcel = shipRequest.Parcels.First();
            // Convert.ToDecimal turns each measurement into a decimal, so a width of 2.5 is sent
            // as 2.5m. A value outside the decimal range throws OverflowException.
            labelRequest.PackageDimensions.WidthInches = Convert.ToDecimal(parcel.Width);
            labelRequest.PackageDimensions.HeightInches = Convert.ToDecimal(parcel.Height);
            labelRequest.PackageDimensions.LengthInches = Convert.ToDecimal(parcel.Length);
            // ParActualWeight is sent as pounds.
            labelRequest.WeightLbs = Convert.ToDecimal(parcel.ParActualWeight);

            try
            {
                // As in the other overload, any exception from the call ends in Abort and a
                // rethrow.
                var response = client.GetLabel(labelRequest);

                var hasErrors = response.Errors.Length > 0;

                client.Close();
            }
            catch
            {
                client.Abort();
                throw;
            }
        }
    }
}
