/*
 * Adds one note_area row that links a note id to an area name, marked not deleted and stamped with
 * the current time and Constants.EvlaViaUser. InsertNote calls it with "Order Entry" after saving
 * the note.
 */
using EvlaVia.Configuration;
using EvlaVia.Prinetra.Library.Entities;
using System;

namespace EvlaVia.Prinetra.Library.Repository
{
    internal class NoteAreaRepository
    {
        internal void Insert(decimal noteId, string area)
        {
            var entity = new note_area();

            using (var entities = new PrinetraEntities(Config.ERP.Prinetra.GetConnectionString()))
            {
                entity.note_id = noteId;
                entity.area = area;
                entity.delete_flag = "N";
                entity.date_created = DateTime.Now;
                entity.date_last_modified = DateTime.Now;
                entity.last_maintained_by = Constants.EvlaViaUser;

                entities.note_area.Add(entity);
                entities.SaveChanges();
            }
        }
    }
}
