/*
 * Inserts an order header note under a newly reserved note id and tags it with the "Order Entry"
 * note area. GenerateNoteId proposes an id from the NOTE counter, and SetNotesCounter writes it
 * through evmetec_set_counter, trying higher ids after each failure. The isNewNoteIdInserted field
 * carries a failure from SetNotesCounter back to InsertNote. InsertNote resets the field on every
 * call and returns false when the counter could not be set.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Prinetra.Library.Common.Models;
using EvlaVia.Prinetra.Library.Entities;
using System;
using System.Linq;

namespace EvlaVia.Prinetra.Library.Repository
{
    internal class HdrNotepadRepository
    {
        private NoteAreaRepository noteAreaRepository = new NoteAreaRepository();

        private bool isNewNoteIdInserted = true;

        internal bool InsertNote(OrderNotesModel orderNotes)
        {
            using (var entities = new PrinetraEntities(Config.ERP.Prinetra.GetConnectionString()))
            {
                isNewNoteIdInserted = true;
                var noteId = GenerateNoteId();

                // False here means the counter procedure failed on all 100 attempts, and nothing
                // is written.
                if (!isNewNoteIdInserted)
                    return isNewNoteIdInserted;

                var notepad = entities.oe_hdr_notepad.FirstOrDefault(p => p.note_id == noteId);

                // If the proposed id already exists, one retry takes the highest stored note_id
                // plus 1 (for example, 742 gives 743) and passes it through the counter again. A
                // clash after this retry is not checked.
                if (notepad != null)
                {
                    //try to re-generate a new note_id at least one time
                    notepad = entities.oe_hdr_notepad.OrderByDescending(p => p.note_id).FirstOrDefault();
                    if (notepad != null)
                    {
                        noteId = GenerateNoteId((long)(notepad.note_id + 1));
                        if (!isNewNoteIdInserted)
                            return isNewNoteIdInserted;
                    }
                }

                notepad = new oe_hdr_notepad();
                notepad.note_id = Convert.ToDecimal(noteId);
                notepad.order_no = orderNotes.SalesOrder;
                // The note is filed under Constants.NotepadClassId, the class that
                // NotepadClassRepository creates.
                notepad.notepad_class_id = Constants.NotepadClassId;
                notepad.topic = orderNotes.NoteTopic;
                notepad.note = orderNotes.NoteContent;
                notepad.activation_date = DateTime.Now;
                notepad.expiration_date = new DateTime(2049, 12, 31);
                notepad.entry_date = DateTime.Now;
                notepad.mandatory = "Y";
                notepad.delete_flag = "N";
                notepad.date_created = DateTime.Now;
                notepad.date_last_modified = DateTime.Now;
                notepad.last_maintained_by = Constants.EvlaViaUser;
                notepad.default_in_oe = "Y";
                notepad.created_by = Constants.EvlaViaUser;

                entities.oe_hdr_notepad.Add(notepad);
                entities.SaveChanges();

                // The note_area row is written with a separate context after SaveChanges, so it is
                // not part of the note's save.
                noteAreaRepository.Insert(Convert.ToDecimal(noteId), "Order Entry");
                return true;
            }
        }

        private long? GenerateNoteId(long note_id = -1)
        {
            using (var entities = new PrinetraEntities(Config.ERP.Prinetra.GetConnectionString()))
            {
                long? returnedNoteId = note_id;
                // Without an explicit id, the proposal is the NOTE counter plus 1, so 500 gives
                // 501. If no NOTE counter row exists, the value stays -1 and is passed on
                // unchanged.
                if (note_id == -1)
                {
                    var counterNum = entities.evmetec_view_counter.FirstOrDefault(p => p.id == "NOTE");
                    if (counterNum != null)
                    {
                        returnedNoteId = counterNum.counter_num;
                        returnedNoteId = returnedNoteId + 1;
                    }
                }
                returnedNoteId = SetNotesCounter(entities, returnedNoteId);

                return returnedNoteId;
            }
        }

        private long? SetNotesCounter(PrinetraEntities entities, long? counter_num)
        {
            int i = 1;
            // Each failed call adds one to the id and tries again. After the 100th failure, the
            // flag is cleared, the last id and the error are logged, and the loop stops.
            while (true)
            {
                try
                {
                    entities.evmetec_set_counter("NOTE", counter_num, true, false, false);

                    break;
                }
                catch (Exception ex)
                {
                    counter_num = counter_num + 1;

                    if (i == 100)
                    {
                        isNewNoteIdInserted = false;

                        LogHelper.LogMessage("Note Id : " + counter_num);
                        LogHelper.LogMessage(ex.ToString());

                        break;
                    }
                }

                i++;
            }

            return counter_num;
        }
    }
}
