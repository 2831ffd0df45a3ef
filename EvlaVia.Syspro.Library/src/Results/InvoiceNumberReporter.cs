/*
 * Gives a sales order an invoice number after shipment, unless invoice numbering is switched off
 * or the mode is Dispatch. In Automatic mode it reserves the next number from ArControl, records
 * it in ArInvoiceReference and writes it to SorMaster.EntInvoice. In any other mode it copies the
 * order's delivery note into EntInvoice. Each statement runs on its own connection through
 * ExecuteScalar or ExecuteNonQuery, and any exception raised while numbering is logged and not
 * rethrown.
 */
using Microsoft.Data.SqlClient;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Syspro.Library.Helpers;
using System;
using ConfigEnums = EvlaVia.Common.Enums;

namespace EvlaVia.Syspro.Library.Results
{
    class InvoiceNumberReporter
    {
        internal void Report(Order order)
        {

            var shipmentProcessing = Config.ERP.Syspro.OrderOptions.OrderProcessing.ShipmentProcessing;
            if (!shipmentProcessing.IsInvoiceNumbering) return;

            if (Config.ERP.Syspro.Mode == ConfigEnums.SysproConfigMode.Dispatch) return;

            try
            {
                // The comparison is exact and case-sensitive, so any option other than the
                // Automatic enum name, including null, takes the delivery-note branch.
                if (shipmentProcessing.InvoiceNumberOptions == ConfigEnums.InvoiceNumberOptions.Automatic.ToString())
                {
                    AutomaticInvoiceNumbering(order);
                }
                else //"DeliveryNote"
                {
                    DeliveryNoteInvoiceNumbering(order);
                }

            }
            catch (Exception ex)
            {
                // Only the log records a failure; the caller sees a normal return.
                LogHelper.LogMessage($"{ex.Message}{ex.StackTrace}");
            }

        }
        private void AutomaticInvoiceNumbering(Order order)
        {
            if (order.Customer == null)
            {
                LogHelper.LogMessage("Customer object is null so AutomaticInvoiceNumbering can not occure.");
                return;
            }

            var customer = order.Customer;
            var customerNumber = order.CustomerNumber;


            // For customer type S, in either case, the invoice is recorded against the master
            // account instead of the order's customer number.
            if (!string.IsNullOrWhiteSpace(customer.CustomerType) && customer.CustomerType.ToString().ToUpper() == "S")
            {
                customerNumber = customer.MasterAccount;
            }

            int paddingNumber = SysproUtils.GetPaddingNumber();
            string paddingString = SysproUtils.PadOrderId("");


            // One batch reads the highest NextInvoice under UPDLOCK and HOLDLOCK, inserts the
            // reference row and raises NextInvoice inside a single transaction. Another batch
            // taking the same locks therefore waits until this one commits. XACT_ABORT rolls back
            // the whole transaction if any statement fails.
            string sql = "declare @invoiceNumber bigint" + Environment.NewLine;
            sql += "SET XACT_ABORT ON; BEGIN TRAN" + Environment.NewLine;
            sql += "set @invoiceNumber=(SELECT MAX(NextInvoice) from ArControl WITH (UPDLOCK, HOLDLOCK))";
            sql += Environment.NewLine;
            sql += "INSERT INTO ArInvoiceReference (Invoice ,DocumentType,Customer ,InvoiceDate ,SalesOrder, DispatchNote, AllocatedByProgram, AllocatedDate, AllocatedTime, CreatedTime)";
            // The invoice is padded in SQL by prefixing the pad string and keeping the rightmost
            // characters. For example, pad "000000", width 6 and number 1234 give
            // right('0000001234',6) = '001234'.
            sql += " VALUES (right(@paddingString + cast(@invoiceNumber as varchar(20)),@paddingNumber), 'I', @customer, @invoiceDate, @salesOrder, '', 'IMP040',@allocatedDate, @allocatedTime,0)";
            sql += Environment.NewLine;
            sql += "Update ArControl set NextInvoice=@invoiceNumber+1";
            sql += Environment.NewLine;
            sql += "COMMIT TRAN";
            sql += Environment.NewLine;
            sql += "select @invoiceNumber";

            LogHelper.LogMessage(sql);

            // The last SELECT returns the reserved number, which is converted to long. Dates use
            // the machine's short date format, and the allocation time is HHmmss plus two zeros,
            // so 14:05:09 gives 14050900.
            var intInvoiceNumber = Convert.ToInt64(ExecuteScalar(sql,
                new SqlParameter("@paddingString", paddingString ?? ""),
                new SqlParameter("@paddingNumber", paddingNumber),
                new SqlParameter("@customer", customerNumber ?? ""),
                new SqlParameter("@invoiceDate", DateTime.Now.ToShortDateString()),
                new SqlParameter("@salesOrder", order.SalesOrder ?? ""),
                new SqlParameter("@allocatedDate", DateTime.Now.ToShortDateString()),
                new SqlParameter("@allocatedTime", DateTime.Now.ToString("HHmmss") + "00")));

            // Padding to the same width in C# turns 1234 at width 6 into 001234. PadLeft never
            // truncates, so a longer number stays whole.
            string sInvoiceNumber = intInvoiceNumber.ToString().PadLeft(paddingNumber, '0');

            sql = "UPDATE SorMaster set EntInvoice = @invoiceNumber where SalesOrder = @salesOrder";

            LogHelper.LogMessage(sql);

            ExecuteNonQuery(sql,
                new SqlParameter("@invoiceNumber", sInvoiceNumber),
                new SqlParameter("@salesOrder", order.SalesOrder ?? ""));


        }
        private void DeliveryNoteInvoiceNumbering(Order order)
        {
            // The delivery note becomes the invoice number unchanged, and a null note writes an
            // empty string.
            var invoiceNumber = order.SYS_DeliveryNote;


            var sql = "UPDATE SorMaster set EntInvoice = @invoiceNumber where SalesOrder = @salesOrder";

            LogHelper.LogMessage(sql);

            ExecuteNonQuery(sql,
                new SqlParameter("@invoiceNumber", invoiceNumber ?? ""),
                new SqlParameter("@salesOrder", order.SalesOrder ?? ""));

        }
        /// <summary>
        /// Returns the first column of the first row of the first result set; for the invoice batch
        /// that is the final select.
        /// </summary>
        private object ExecuteScalar(string sql, params SqlParameter[] parameters)
        {
            using (var con = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            using (var cmd = new SqlCommand(sql, con))
            {
                cmd.Parameters.AddRange(parameters);
                con.Open();
                return cmd.ExecuteScalar();
            }
        }
        private void ExecuteNonQuery(string sql, params SqlParameter[] parameters)
        {
            using (var con = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            using (var cmd = new SqlCommand(sql, con))
            {
                cmd.Parameters.AddRange(parameters);
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

    }

}
