/*
 * Posts shipped order lines to the SLDcTrans IDO through SytelineCloudHelper, then logs how many
 * of the created rows report status E. Report keeps the ship result in a field, splits the order's
 * details into batches of 40, builds a DctransModel per detail with LoadDcTransDataModel, and
 * posts each batch with InsertDctransLines. TransNum values returned across batches are collected.
 * After a one-second pause, LogDcError reads their Stat values back through GetDcStatus and logs
 * the counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.API.Helpers;
using EvlaVia.Syteline.Library.API.Models;
using EvlaVia.Syteline.Library.API.Models.Get;
using EvlaVia.Syteline.Library.API.Models.Update;
using ResponseModel = EvlaVia.Syteline.Library.API.Models.Update.ResponseModel;

namespace EvlaVia.Syteline.Library.API.Results;

public class DctransResultReporter
{
    private readonly SytelineCloudHelper sytelineCloudHelper = new();

    /// <summary>
    /// Set at the start of Report and read by both LoadDcTransDataModel and InsertDctransLines, so
    /// calling the public insert method needs Report to have set it.
    /// </summary>
    private ShipResult shipResult;

    private readonly string idoString = "SLDcTrans";

    /// <summary>
    /// A batch whose API call fails yields null and is skipped. With no order details no batch is
    /// built, and LogDcError returns early after the pause.
    /// </summary>
    internal void Report(Order order, ShipResult shipResult)
    {
        LogHelper.LogMessage("-- Reporting DCTrans Result lines to Syteline Cloud --");
        this.shipResult = shipResult;

        var transNums = new List<string>();

        var batchedShippedDetails = new List<List<OrderDetail>>();

        var batchSize = 40;

        // Offsets run 0, 40, 80 and so on; 85 details give batches of 40, 40 and 5.
        for (var i = 0; i < order.OrderDetails.Count; i += batchSize)
        {
            batchedShippedDetails.Add(order.OrderDetails.Skip(i).Take(batchSize).ToList());
        }

        foreach (var shippedDetails in batchedShippedDetails)
        {
            var lstDcco = new List<DctransModel>();


            foreach (var item in shippedDetails)
            {
                var dcco = LoadDcTransDataModel(item, order);
                lstDcco.Add(dcco);
            }


            var resultTransNums = InsertDctransLines(lstDcco);
            if (resultTransNums != null)
                transNums.AddRange(resultTransNums);
        }

        System.Threading.Thread.Sleep(1000);
        LogDcError(transNums);
    }

    /// <summary>
    /// No GET is made for an empty list. Rows are counted as E versus any other Stat, and a failed
    /// status query leaves both counts at zero.
    /// </summary>
    private void LogDcError(List<string> lstTransNum)
    {
        if (lstTransNum == null || lstTransNum.Count == 0) return;

        var lstStatus = this.GetDcStatus(lstTransNum);

        var iError = lstStatus.Count(x => x.ToString() == "E");
        
        var iCountNotEror = lstStatus.Count(x => x.ToString() != "E");

        LogHelper.LogMessage($"DcTrans: At least {iError} rows have errors.");
        LogHelper.LogMessage($"DcTrans: At least {iCountNotEror} rows were not processed by Data Collection job.");

    }
    /// <summary>
    /// Numbers are joined unquoted into an in filter, so 201 and 202 give TransNum in (201,202).
    /// Only Stat values come back, unpaired with their TransNum, and an unsuccessful response gives
    /// an empty list.
    /// </summary>
    private List<string> GetDcStatus(List<string> lstTransNum)
    {
        var lstStatus = new List<string>();
        var stringTransNum = string.Join(",", lstTransNum);
        var queryString = "properties=TransNum,Stat&filter=TransNum in (" + stringTransNum + ")";

        var resultResponseModel = sytelineCloudHelper.Get(idoString, queryString);

        var responseModel = JsonConvert.DeserializeObject<DcResponseModel>(resultResponseModel);

        if (responseModel != null && responseModel.Success)
        {
            lstStatus = responseModel.Items.Select(x => x.Stat).ToList();
        }

        return lstStatus;

    }
    /// <summary>
    /// The transaction number is the order id, and the location is staging for every line.
    /// RecordDate uses the culture's default time format, while DateField and TransDate use a fixed
    /// year-first format. TransDate stays unset when the ship date does not parse.
    /// </summary>
    private DctransModel LoadDcTransDataModel(OrderDetail item, Order order)
    {
        var dctransModel = new DctransModel();
        dctransModel.TermId = "SHL";
        dctransModel.EmpNum = "SHL";
        dctransModel.TransType = "1";
        dctransModel.TrnNum = order.OrderId;
        dctransModel.TrnLine = item.LineNumber;
        dctransModel.Qty = item.ShipQty;
        dctransModel.Loc = "staging";
        dctransModel.Lot = "";
        dctransModel.Stat = "F";
        dctransModel.Override = "0";
        dctransModel.UM = item.ItemUom;
        dctransModel.NoteExistsFlag = "0";
        dctransModel.RecordDate = DateTime.Now.ToString();
        dctransModel.CanOverride = "1";
        dctransModel.InWorkflow = "0";
        dctransModel.DateField = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

        if (DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out DateTime value))
            dctransModel.TransDate = value.ToString("yyyy/MM/dd HH:mm:ss");

        return dctransModel;
    }

    /// <summary>
    /// All models go in one POST as insert Changes in list order. Returns null only when the API
    /// call fails. Otherwise it returns the TransNum values from the refresh items, which is empty
    /// if the response is unsuccessful or an exception is caught and logged.
    /// </summary>
    public List<string> InsertDctransLines(List<DctransModel> lstDctrans)
    {
        var lstTransNum = new List<string>();
        try
        {
            var request = new RequestModel();
            request.Changes = new List<Change>();

            foreach (var dctran in lstDctrans)
            {
                // TransNum is sent empty with Modified false; the value assigned on insert is read
                // back from the refresh items below.
                var change = new Change()
                {
                    Action = 1,
                    UpdateLocking = 1,
                    Properties = new List<Property>()
                    {
                        { new Property(){ Name = "TransNum", Value = "" , Modified=false} },
                        { new Property(){ Name = "Termid", Value = dctran.TermId } },
                        { new Property(){ Name = "EmpNum", Value = dctran.EmpNum } },
                        { new Property(){ Name = "TransType", Value = dctran.TransType } },
                        { new Property(){ Name = "TrnNum", Value = dctran.TrnNum } },
                        { new Property(){ Name = "TrnLine", Value = dctran.TrnLine } },
                        { new Property(){ Name = "Qty", Value = dctran.Qty } },
                        { new Property(){ Name = "Loc", Value = dctran.Loc } },
                        { new Property(){ Name = "Lot", Value = dctran.Lot } },
                        { new Property(){ Name = "Stat", Value = dctran.Stat } },
                        { new Property(){ Name = "Override", Value = dctran.Override } },
                        { new Property(){ Name = "UM", Value = dctran.UM } },
                        { new Property(){ Name = "NoteExistsFlag", Value = dctran.NoteExistsFlag } },
                        { new Property(){ Name = "RecordDate", Value = dctran.RecordDate } },
                        { new Property(){ Name = "CanOverride", Value = dctran.CanOverride } },
                        { new Property(){ Name = "InWorkflow", Value = dctran.InWorkflow } },
                        { new Property(){ Name = "DateField", Value = dctran.DateField } },
                    }
                };

                // Parses the ship date from the field again rather than reading the model's
                // TransDate, with the same outcome: the property is added only when parsing
                // succeeds.
                if (DateTime.TryParse( shipResult.ShipmentInformation.ShipDate, out DateTime value))
                    change.Properties.Add(new Property(){ Name = "TransDate", Value = value.ToString("yyyy/MM/dd HH:mm:ss") });

                request.Changes.Add(change);
            }
           


            var resultResponse = sytelineCloudHelper.Post(idoString, request);

            if (!resultResponse.IsSucceeded)
            {
                LogHelper.LogMessage("InsertDcTransline: API Call Failed");
                return null;
            }
            var responseModel = JsonConvert.DeserializeObject<ResponseModel>(resultResponse.Message.ToString());

            if (responseModel != null && responseModel.Success)
            {
                LogHelper.LogMessage("InsertDcTransline: DCTrans has been inserted.");
                // Null refresh items and items lacking TransNum are skipped, so fewer numbers than
                // posted lines can come back.
                foreach (var refreshItem in responseModel.RefreshItems)
                {
                    if (refreshItem != null)
                    {
                        var propTransNum = refreshItem.Properties.FirstOrDefault(p => p.Name == "TransNum");

                        if (propTransNum != null)
                            lstTransNum.Add(propTransNum.Value);
                    }
                }
            }
            else
            {
                LogHelper.LogMessage("InsertDcTransline Failed");
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogMessage("Error in DcTransResultReporter: " + ex.ToString());
        }
        return lstTransNum;
    }
}
