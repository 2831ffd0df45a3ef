/*
 * Adds a note to a sales order through a remote API: the order header is fetched, given a new
 * Notes object holding one note, and posted back to the same order path. InsertNote wraps the
 * work, logging any exception with the order number and returning false, so callers see only a
 * success flag.
 */
using EvlaVia.Helpers;
using EvlaVia.Prinetra.Library.API.Models;
using System;
using System.Threading.Tasks;

namespace EvlaVia.Prinetra.Library.API.Repository
{
    class HdrNotepadApiRepository
    {
        internal async Task<bool> InsertNote(Common.Models.OrderNotesModel orderNotes)
        {
            try
            {
                return await PerformInsertNote(orderNotes);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Exception while Inserting Order Note for the order : " + orderNotes.SalesOrder + Environment.NewLine + ex.ToString(), "",
                    "InsertNote");
                return false;
            }
        }

        async Task<bool> PerformInsertNote(Common.Models.OrderNotesModel orderNotes)
        {
            var client = new P21CloudClient();
            var item = await client.GetExtendedObject<OrderHeader>("api/sales/orders/" + orderNotes.SalesOrder, false);
            // A null header means the order could not be loaded, so nothing is posted.
            if(item == null)
            {
                LogHelper.LogMessage("Order could not be loaded at PerformInsertNote in HdrNotepadApiRepository for SalesOrder : " + orderNotes.SalesOrder, "", "PerformInsertNote");
                return false;
            }
            // The posted header carries only this note rather than any notes loaded with the
            // order.
            item.Notes = new Notes();
            // Timestamps use local time without an offset; expiration is fifty years after
            // activation.
            var noteModel = new OrderNote
            {
                OrderNo = orderNotes.SalesOrder,
                NotepadClassId = Constants.NotepadClassId,
                Topic = orderNotes.NoteTopic,
                Note = orderNotes.NoteContent,
                ActivationDate = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"),
                ExpirationDate = DateTime.Now.AddYears(50).ToString("yyyy-MM-ddTHH:mm:ss"),
                EntryDate = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"),
                Mandatory = true
            };
            item.Notes.list.Add(noteModel);
            // Success is reported once the post completes without throwing; the returned header is
            // not inspected.
            item = await client.PostTransactionApi<OrderHeader, OrderHeader>("/api/sales/orders/" + orderNotes.SalesOrder, item, false);
            return true;
        }
    }
}
