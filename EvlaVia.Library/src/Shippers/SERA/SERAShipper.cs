/*
 * Ships every parcel of a ShipRequest as its own label through the EndiciaShip API, then saves
 * label files and reports totals. ShipToCarrier gets a token-backed client from CreateApi. On the
 * first call it builds one PackageShipment per parcel through PrepareRequests. It then ships each
 * package that lacks a successful response, copies tracking and cost onto the parcel, writes its
 * labels with SaveLabelFiles and finally calls ReportResults. The packages list lives as long as
 * the shipper, so a later call resends only unfinished packages and reuses their idempotency keys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.Endicia.Models;
using EvlaVia.CarrierApi.Endicia.V1;
using EvlaVia.CarrierApi.Endicia.V1.Request.Ship;
using EvlaVia.CarrierApi.Endicia.V1.Response.Ship;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Library.Shippers;
using EvlaVia.CarrierApi.Endicia;
using Newtonsoft.Json;

namespace EvlaVia.Library.Shippers.SERA;
public class SERAShipper : Shipper
{
    /// <summary>
    /// A new read-only snapshot is built on each read. It includes failed responses as well,
    /// because ShipToCarrier stores a response before checking IsSuccess.
    /// </summary>
    public IReadOnlyList<ShipmentResponseModel> ShipmentResponses => packages
        .Where(p => p.Response != null)
        .Select(p => p.Response)
        .ToList()
        .AsReadOnly();

    /// <summary>
    /// These public settings are read by PrepareRequests, which lowercases the format and output
    /// type into the request's label options, and by SaveLabelFiles, which writes files into
    /// labelFolder.
    /// </summary>
    public string labelFolder = Path.Combine(AppContext.BaseDirectory, "AppData", "Reports", "Output");
    public string labelFormatType = "zpl_ascii";
    public string labelOutputType = "base64";
    public string labelStockType = "4x6";
    public string weightUnit = "LB";
    public string dimensionUnit = "IN";
    /// <summary>
    /// Shared by every parcel's request; PrepareRequests fills in any gaps and overwrites its label
    /// options.
    /// </summary>
    public SERAShipmentInformationModel seraShipmentInformationModel { get; set; } = new();

    /// <summary>
    /// Filled only by PrepareRequests, and only after every parcel's request has been built.
    /// </summary>
    private readonly List<PackageShipment> packages = new();

    public SERAShipper(ShipRequest shipRequest, System.Windows.Threading.Dispatcher dispatcher = null)
        : base(shipRequest, dispatcher)
    {
    }

    /// <summary>
    /// Returns false on cancellation, on the first failed package, or on any exception, with
    /// ErrorMessage set in the failure cases. Packages shipped before the failure keep their
    /// responses, so calling again continues from the first unfinished package.
    /// </summary>
    public override bool ShipToCarrier(AutoResetEvent cancelShipment)
    {
        try
        {
            shipRequest.Source = AutoShipmentFailedSource.FAILED_DSP_ADD.ToString();

            // A fresh token and client are obtained on every call, including retries.
            var api = CreateApi();

            // Requests are built once; on a retry the stored requests are reused, so changes to
            // the ShipRequest made after the first call do not reach them.
            if (packages.Count == 0)
            {
                PrepareRequests(api);
            }

            foreach (var package in packages)
            {
                // Checked before each package, so a cancellation stops further shipping but leaves
                // earlier labels in place and does not report results.
                if (shipRequest.IsCancelled)
                {
                    return false;
                }

                // Null (never sent) and false (failed) both lead to a new attempt with the
                // package's stored IdempotencyKey.
                if (package.Response?.IsSuccess != true)
                {
                    package.Response = api.Ship(package.Request, package.IdempotencyKey);

                    if (!package.Response.IsSuccess)
                    {
                        shipRequest.ErrorMessage = $"SERA parcel {package.Parcel.Id}: {package.Response.Message}";
                        LogHelper.LogMessage(shipRequest.ErrorMessage, "", "ShipToCarrier");
                        return false;
                    }
                }

                package.Parcel.TrackingNumber = package.Response.tracking_number;

                // A missing shipment_cost counts as 0, and the same amount becomes both the
                // published and the negotiated charge.
                double totalAmount = (double)(package.Response.shipment_cost?.total_amount ?? 0);
                package.Parcel.ParPublishedCharge = totalAmount;
                package.Parcel.ParNegRatesCharge = totalAmount;

                // Packages that already succeeded still pass through here on a retry, so their
                // parcel fields and label files are written again.
                SaveLabelFiles(package);
            }

            // Reached only after every package has a successful response, which ReportResults
            // relies on.
            ReportResults(cancelShipment);

            shipRequest.ErrorMessage = null;
            shipped = true;
            return true;
        }
        catch (Exception ex)
        {
            // Exceptions from CreateApi, PrepareRequests, the API call or file writing all end
            // here with the message prefixed.
            shipRequest.ErrorMessage = "SERAShipper: " + ex.Message;
            LogHelper.LogMessage(ex.ToString(), "", "ShipToCarrier");
            return false;
        }
    }

    /// <summary>
    /// Builds its own client with a new token, so a token failure surfaces as
    /// InvalidOperationException to the caller.
    /// </summary>
    public VoidResponse VoidShipment(string labelId) =>
    CreateApi().VoidShipment(labelId);

    private EndiciaShip CreateApi()
    {
        ServiceResponse accessTokenResponse = EndiciaTokenManager.GetAccessToken(shipRequest);

        if (!accessTokenResponse.IsSucceeded)
        {
            throw new InvalidOperationException($"SERA OAuth, GetAccessToken: {accessTokenResponse.Message}");
        }

        // A successful token response carries the EndiciaAccessToken in its Message; the client
        // takes its token, mode and the unit settings of this shipper.
        EndiciaAccessToken accessToken = (EndiciaAccessToken)accessTokenResponse.Message;
        return new EndiciaShip(accessToken.AccessToken, accessToken.Mode, weightUnit, dimensionUnit);
    }

    private void PrepareRequests(EndiciaShip api)
    {
        // A null or empty parcel list and missing settings are rejected before any request is
        // built.
        if (shipRequest.Parcels == null || shipRequest.Parcels.Count == 0)
        {
            throw new InvalidOperationException("At least one parcel is required.");
        }

        if (seraShipmentInformationModel == null)
        {
            throw new InvalidOperationException("Shipment settings are required.");
        }

        var shipTo = shipRequest.ShipTo;

        var fromModel = ApiShipperModels.From(shipRequest);

        var toModel = new ShipToModel
        {
            Address1 = shipTo.Address1,
            Address2 = shipTo.Address2,
            Address3 = shipTo.Address3,
            City = shipTo.City,
            StateProvinceCounty = shipTo.StateProvinceCounty,
            PostalCode = shipTo.PostalCode,
            CountryCodeIso = shipTo.CountryCodeIso,
            Telephone = shipTo.Telephone,
            Company = shipTo.Company,
            Attention = shipTo.Attention,
            IsResidential = shipTo.IsResidential
        };

        // A ServiceType that is already set is kept; otherwise ApiServiceId is used, falling back
        // to ServiceCode when that is blank.
        if (string.IsNullOrWhiteSpace(seraShipmentInformationModel.ServiceType))
        {
            seraShipmentInformationModel.ServiceType = string.IsNullOrWhiteSpace(shipRequest.CarrierService.ApiServiceId)
                ? shipRequest.CarrierService.ServiceCode
                : shipRequest.CarrierService.ApiServiceId;
        }

        // An unparsable or blank ShipDate leaves any ShipDateTime already on the model untouched.
        if (DateTime.TryParse(shipRequest.ShipmentInformation.ShipDate, out DateTime shipDate))
        {
            seraShipmentInformationModel.ShipDateTime = shipDate;
        }

        // An explicit IsReturnLabel on the model wins over the request's return flag.
        seraShipmentInformationModel.IsReturnLabel = seraShipmentInformationModel.IsReturnLabel ?? shipRequest.IsReturnShipment;
        seraShipmentInformationModel.LabelOptions ??= new LabelOptions();
        seraShipmentInformationModel.LabelOptions.label_format = labelFormatType.ToLowerInvariant();
        seraShipmentInformationModel.LabelOptions.label_size = labelStockType;
        seraShipmentInformationModel.LabelOptions.label_output_type = labelOutputType.ToLowerInvariant();

        var newPackages = new List<PackageShipment>();

        // Parcel models are matched to parcels by index, so the two lists are read position by
        // position.
        var parcelModels = ApiShipperModels.Parcels(shipRequest);
        for (var i = 0; i < shipRequest.Parcels.Count; i++)
        {
            var parcel = shipRequest.Parcels[i];
            var parcelModel = parcelModels[i];

            var request = api.CreateShipmentRequest(
                fromModel,
                toModel,
                parcelModel,
                seraShipmentInformationModel);

            // The built request is exposed on the ShipRequest so the PreCarrierApiShipment formula
            // can edit it, replace it or cancel the shipment.
            shipRequest.CarrierApiRequestModel = request;
            ActionFormulaHelper.Execute(ActionFormulaType.PreCarrierApiShipment, shipRequest);

            if (shipRequest.IsCancelled)
            {
                // Throwing instead of returning leaves packages empty, so a later call rebuilds
                // every request from scratch.
                throw new OperationCanceledException("Shipment cancelled.");
            }

            // Whatever the formula left must still be a ShipmentRequestModel, or the whole
            // preparation fails.
            request = shipRequest.CarrierApiRequestModel as ShipmentRequestModel;

            if (request == null)
            {
                throw new InvalidOperationException("PreCarrierApiShipment must provide a SERA ShipmentRequestModel.");            
            }

            // The JSON round trip gives each package its own object graph, detached from the
            // instance the formula saw and from anything shared with other parcels' requests.
            request = JsonConvert.DeserializeObject<ShipmentRequestModel>(JsonConvert.SerializeObject(request));

            newPackages.Add(new PackageShipment
            {
                Parcel = parcel,
                Request = request
            });
        }

        packages.AddRange(newPackages);
    }


    /// <summary>
    /// Totals come from all packages, and tracking numbers come from the first package. The charges
    /// are written onto the ShipmentInformation taken from the request.
    /// </summary>
    protected internal override void ReportResults(AutoResetEvent cancelShipment)
    {
        dx = new ShipResult
        {
            ShipTo = shipRequest.ShipTo,
            Parcels = shipRequest.Parcels,
            ShipmentInformation = shipRequest.ShipmentInformation
        };

        var firstResponse = packages.First().Response;
        // Each response is non-null here because ShipToCarrier calls this only after all packages
        // succeeded; a missing cost adds 0. Costs of 5.10 and 4.90 give 10.0.
        var packagesSum = (double)packages.Sum(p => p.Response.shipment_cost?.total_amount ?? 0);

        dx.ShipmentInformation.MasterTrackingNumber = firstResponse.tracking_number;
        dx.ShipmentInformation.TrackingNumber = firstResponse.tracking_number;
        dx.ShipmentInformation.ShipmentPublishedCharge = packagesSum;
        dx.ShipmentInformation.ShipmentNegotiatedCharge = packagesSum;
        // ERP charge and cost both end up equal to the package sum, because published and
        // negotiated charge are set from the same value.
        dx.ShipmentInformation.ErpFreightCharge = dx.ShipmentInformation.ShipmentNegotiatedCharge;
        dx.ShipmentInformation.ErpFreightCost = dx.ShipmentInformation.ShipmentPublishedCharge;

        resultsReporter.ReportResults(shipRequest, dx, dispatcher);
    }

    /// <summary>
    /// One file is written per returned label document. Existing files with the same name are
    /// overwritten.
    /// </summary>
    private void SaveLabelFiles(PackageShipment package)
    {
        var labels = package.Response.labels;

        if (labels == null || labels.Count == 0)
        {
            throw new InvalidOperationException($"SERA returned no label documents for {package.Response.label_id}");
        }

        Directory.CreateDirectory(labelFolder);

        // The format comes from the request as sent, which may differ from labelFormatType if the
        // formula changed it.
        var format = package.Request.label_options?.label_format ?? "zpl_ascii";

        if (!new[] { "pdf", "png", "zpl", "zpl_ascii" }.Contains(format))
        {
            throw new InvalidOperationException($"Unsupported SERA label format: {format}");
        }

            // Tracking number is preferred over label id as the file name, with characters not
            // allowed in file names replaced by underscores.
            var fileStem = package.Response.tracking_number ?? package.Response.label_id;
            foreach (var invalidFileChar in Path.GetInvalidFileNameChars())
        {
            fileStem = fileStem.Replace(invalidFileChar, '_');
        }

        using var httpClient = new HttpClient();

        for (var i = 0; i < labels.Count; i++)
        {
            var outputType = package.Request.label_options?.label_output_type ?? "url";
            // The first document has no suffix and later ones get _2, _3, and so on, e.g. TRK.pdf
            // and TRK_2.pdf.
            var suffix = i == 0 ? string.Empty : $"_{i + 1}";
            // label_data is decoded from base64 whenever it is present, even when the URL branch
            // below will replace it with downloaded bytes.
            var labelImage = string.IsNullOrWhiteSpace(labels[i].label_data) ? null : Convert.FromBase64String(labels[i].label_data);

            // ASCII ZPL arrives base64-encoded; it is decoded to bytes and then to UTF-8 text and
            // written with a .zpl extension.
            if (format == "zpl_ascii")
            {
                if (string.IsNullOrWhiteSpace(labels[i].label_data))
                {
                    throw new InvalidOperationException($"SERA returned no ASCII ZPL label data for {package.Response.label_id}");
                }

                var asciiFilePath = Path.Combine(labelFolder, $"{fileStem}{suffix}.zpl");
                var zplAscii = System.Text.Encoding.UTF8.GetString(labelImage);
                File.WriteAllText(asciiFilePath, zplAscii);
                continue;
            }

            // With a "url" output type the label bytes are downloaded synchronously from href,
            // blocking the calling thread.
            if (outputType == "url")
            {
                if (string.IsNullOrWhiteSpace(labels[i].href))
                {
                    throw new InvalidOperationException($"SERA returned no label URL for {package.Response.label_id}");
                }

                labelImage = httpClient.GetByteArrayAsync(labels[i].href).GetAwaiter().GetResult();
            }

            // The file extension equals the format string, so "zpl" produces a .zpl file and "png"
            // a .png file.
            var imageFilePath = Path.Combine(labelFolder, $"{fileStem}{suffix}.{format}");
            File.WriteAllBytes(imageFilePath, labelImage);
        }
    }

    /// <summary>
    /// Pairs a parcel with its frozen request and its latest response; the response is replaced on
    /// each new attempt.
    /// </summary>
    private sealed class PackageShipment
    {
        public Parcel Parcel;
        public ShipmentRequestModel Request;
        public ShipmentResponseModel Response;
        /// <summary>
        /// Generated once when the package is created and reused on every retry of that package.
        /// </summary>
        public string IdempotencyKey = Guid.NewGuid().ToString("D");
    }



}
