/*
 * Posts shipped order lines to the SLDccos IDO through SytelineCloudHelper, then logs how many of
 * the created rows report status E. Report is the entry point: it stores the ship result in a
 * field, splits the order's details into batches of 40, turns each detail into a DccoModel with
 * LoadDccoDataModel, and posts each batch with InsertDccoLines. The TransNum values returned by
 * all batches are collected. After a one-second pause, LogDcError reads their Stat values back
 * with GetDcStatus and logs the counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.API.Helpers;
using EvlaVia.Syteline.Library.API.Models;
using EvlaVia.Syteline.Library.API.Models.Get;
using EvlaVia.Syteline.Library.API.Models.Update;
using ResponseModel = EvlaVia.Syteline.Library.API.Models.Update.ResponseModel;

namespace EvlaVia.Syteline.Library.API.Results;

public class DccoResultReporter
{
    /// <summary>
    /// Used by both the insert POST and the status GET, and both target the IDO named in idoString.
    /// </summary>
    private readonly SytelineCloudHelper sytelineCloudHelper = new();

    /// <summary>
    /// Set at the start of Report and read by LoadDccoDataModel for the ship date, so building
    /// models needs Report to have run first.
    /// </summary>
    private ShipResult shipResult;

    private readonly string idoString = "SLDccos";

    /// <summary>
    /// Each batch is posted as one request. A batch whose API call fails yields null and is
    /// skipped, and a batch whose response reports no success adds nothing. With no order details
    /// no batch is built, and LogDcError returns early after the pause.
    /// </summary>
    internal void Report(Order order, ShipResult shipResult)
    {
        LogHelper.LogMessage("-- Reporting DCCO Result lines to Syteline Cloud --");

        this.shipResult = shipResult;

        var transNums = new List<string>();

        var batchedShippedDetails = new List<List<OrderDetail>>();

        var batchSize = 40;

        // Steps by 40 and takes up to 40 from each offset; for example, 95 details give batches of
        // 40, 40 and 15.
        for (var i = 0; i < order.OrderDetails.Count; i += batchSize)
        {
            batchedShippedDetails.Add(order.OrderDetails.Skip(i).Take(batchSize).ToList());
        }

        foreach (var shippedDetails in batchedShippedDetails)
        {
            var lstDcco = new List<DccoModel>();


            foreach (var item in shippedDetails)
            {
                var dcco = LoadDccoDataModel(item, order);
                lstDcco.Add(dcco);
            }


            var resultTransNums = InsertDccoLines(lstDcco);
            if (resultTransNums != null)
                transNums.AddRange(resultTransNums);
        }

        System.Threading.Thread.Sleep(1000);
        LogDcError(transNums);
    }

    /// <summary>
    /// With no TransNum there is nothing to query, so no GET is made. Statuses are counted as E
    /// versus anything else; if the GET fails, the list is empty and both counts log as zero.
    /// </summary>
    private void LogDcError(List<string> lstTransNum)
    {
        if (lstTransNum == null || lstTransNum.Count == 0) return;

        var lstStatus = this.GetDcStatus(lstTransNum);

        var iError = lstStatus.Count(x => x.ToString() == "E");
        
        var iCountNotEror = lstStatus.Count(x => x.ToString() != "E");

        LogHelper.LogMessage($"Dcco: At least {iError} rows have errors.");
        LogHelper.LogMessage($"Dcco: At least {iCountNotEror} rows were not processed by Data Collection job.");

    }
    /// <summary>
    /// Builds a filter that lists the numbers unquoted, so TransNums 101 and 102 give TransNum in
    /// (101,102). Only the Stat values are returned, not paired with their TransNum, and an
    /// unsuccessful response yields an empty list.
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
    /// Fills the same fixed codes for every line and takes order, line, part, quantity and unit
    /// from the order and detail. RecordDate uses the current time in the culture's default format.
    /// TransDate uses a fixed year-first format and stays unset when the ship date does not parse.
    /// </summary>
    private DccoModel LoadDccoDataModel(OrderDetail item, Order order)
    {
        var dccoModel = new DccoModel();
        dccoModel.TermId = "SHL";
        dccoModel.EmpNum = "SHL";
        dccoModel.TransType = "1";
        dccoModel.CoNum = order.SalesOrder;
        dccoModel.CoLine = item.LineNumber;
        dccoModel.Item = item.PartNumber;
        dccoModel.QtyShipped = item.ShipQty;
        dccoModel.QtyReturned = "0";
        dccoModel.Whse = order.WarehouseCode;
        dccoModel.Loc = order.Warehouse;
        dccoModel.Lot = "";
        dccoModel.Stat = "F";
        dccoModel.Override = "0";
        dccoModel.CoRelease = "0";
        dccoModel.UM = item.ItemUom;
        dccoModel.RtnToStk = "0";
        dccoModel.NoteExistsFlag = "0";
        dccoModel.RecordDate = DateTime.Now.ToString();
        dccoModel.CanOverride = "1";
        dccoModel.InWorkflow = "0";

        if (DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out DateTime value))
            dccoModel.TransDate = value.ToString("yyyy/MM/dd HH:mm:ss");

        return dccoModel;
    }

    /// <summary>
    /// Sends all models as one POST, with one insert Change per model in list order. Returns null
    /// only when the API call itself fails. Otherwise it returns the TransNum values found in the
    /// response's refresh items, which is empty if the response is unsuccessful or an exception is
    /// caught and logged.
    /// </summary>
    public List<string> InsertDccoLines(List<DccoModel> lstDcco)
    {
        var lstTransNum = new List<string>();
        try
        {
            var request = new RequestModel();
            request.Changes = new List<Change>();

            foreach (var dcco in lstDcco)
            {
                // TransNum goes first with an empty value and Modified false; the value assigned
                // on insert is read back from the refresh items below.
                var change = new Change()
                {
                    Action = 1,
                    UpdateLocking = 1,
                    Properties = new List<Property>()
                    {
                        { new Property(){ Name = "TransNum", Value = "" , Modified=false} },
                        { new Property(){ Name = "Termid", Value = dcco.TermId } },
                        { new Property(){ Name = "EmpNum", Value = dcco.EmpNum } },
                        { new Property(){ Name = "TransType", Value = dcco.TransType } },
                        { new Property(){ Name = "CoNum", Value = dcco.CoNum } },
                        { new Property(){ Name = "CoLine", Value = dcco.CoLine } },
                        { new Property(){ Name = "Item", Value = dcco.Item } },
                        { new Property(){ Name = "QtyShipped", Value = dcco.QtyShipped } },
                        { new Property(){ Name = "QtyReturned", Value = dcco.QtyReturned } },
                        { new Property(){ Name = "Whse", Value = dcco.Whse } },
                        { new Property(){ Name = "Loc", Value = dcco.Loc } },
                        { new Property(){ Name = "Lot", Value = dcco.Lot } },
                        { new Property(){ Name = "Stat", Value = dcco.Stat } },
                        { new Property(){ Name = "Override", Value = dcco.Override } },
                        { new Property(){ Name = "CoRelease", Value = dcco.CoRelease } },
                        { new Property(){ Name = "UM", Value = dcco.UM } },
                        { new Property(){ Name = "RtnToStk", Value = dcco.RtnToStk } },
                        { new Property(){ Name = "NoteExistsFlag", Value = dcco.NoteExistsFlag } },
                        { new Property(){ Name = "RecordDate", Value = dcco.RecordDate } },
                        { new Property(){ Name = "CanOverride", Value = dcco.CanOverride } },
                        { new Property(){ Name = "InWorkflow", Value = dcco.InWorkflow } },
                    }
                };

                // TransDate is added only when LoadDccoDataModel could parse the ship date, so a
                // line without it sends no TransDate property.
                if (dcco.TransDate != null)
                {
                    change.Properties.Add(new Property() { Name = "TransDate", Value = dcco.TransDate });
                }

                request.Changes.Add(change);
            }
           


            var resultResponse = sytelineCloudHelper.Post(idoString, request);

            if (!resultResponse.IsSucceeded)
            {
                LogHelper.LogMessage("InsertDccoline: API Call Failed");
                return null;
            }
            var responseModel = JsonConvert.DeserializeObject<ResponseModel>(resultResponse.Message.ToString());

            if (responseModel != null && responseModel.Success)
            {
                LogHelper.LogMessage("InsertDccoline: DCCO has been inserted.");

                // Null refresh items and items without a TransNum property are skipped, so the
                // result can hold fewer numbers than lines posted.
                foreach (var refreshItem in responseModel.RefreshItems)
                {
                    if (refreshItem != null)
                    {
                        var propTransNum = refreshItem.Properties.FirstOrDefault(p => p.Name == "TransNum");

                        if(propTransNum != null)
                            lstTransNum.Add(propTransNum.Value);
                    }
                }
            }
            else
            {
                LogHelper.LogMessage("InsertDccoline Failed");
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogMessage("Error in DccoResultReporter: " + ex.ToString());
        }
        return lstTransNum;
    }



}
