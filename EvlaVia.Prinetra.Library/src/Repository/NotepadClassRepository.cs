/*
 * Makes sure the notepad class used for EvlaVia notes exists, inserting it with a fixed
 * description. When a class with Constants.NotepadClassId is already present, the count check
 * returns without writing. So only a call that finds no such row adds one, and later calls change
 * nothing.
 */
using EvlaVia.Configuration;
using EvlaVia.Prinetra.Library.Entities;
using System;
using System.Linq;

namespace EvlaVia.Prinetra.Library.Repository
{
    internal class NotepadClassRepository
    {
        internal void InsertEvlaViaClass()
        {
            using (var entities = new PrinetraEntities(Config.ERP.Prinetra.GetConnectionString()))
            {
                if (entities.notepad_class.Count(p => p.notepad_class_id == Constants.NotepadClassId) > 0)
                    return;

                var entity = new notepad_class();

                entity.notepad_class_id = Constants.NotepadClassId;
                entity.notepad_class_desc = "EvlaVia Shipment Tracking";
                entity.delete_flag = "N";
                entity.date_created = DateTime.Now;
                entity.date_last_modified = DateTime.Now;
                entity.created_by = Constants.EvlaViaUser;
                entity.last_maintained_by = Constants.EvlaViaUser;

                entities.notepad_class.Add(entity);
                entities.SaveChanges();
            }
        }
    }
}
