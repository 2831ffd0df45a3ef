/*
 * Keeps one version number per entity name in the Versions table: reads it with 0 as the default
 * when no row exists, and writes it by updating or creating that row.
 */
using System;
using System.Linq;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Configuration.Repository
{
    public class VersionRepository
    {

        public int GetEntityVersion(string EntityName)
        {
            using (EvlaViaDBContext Context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Only the first row with the given name is read; a name with no row reports
                // version 0.
                var version = Context.Versions.Where(ent => ent.EntityName == EntityName).FirstOrDefault();
                if (version != null)
                {
                    return version.VersionNumber;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Sets the version stored for an entity name, creating the row if none exists; returns
        /// true when saved and false if any exception is thrown while reading or saving.
        /// </summary>
        public bool UpdateEntityVersion(string EntityName, int VersionNumber)
        {
            using (EvlaViaDBContext Context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                try
                {
                    var version = Context.Versions.Where(ent => ent.EntityName == EntityName).FirstOrDefault();

                    // With no existing row a new one is added; otherwise the tracked row's number
                    // is overwritten, and both cases are written by the SaveChanges below.
                    if(version == null)
                    {
                        version = new Entities.Version();
                        version.EntityName = EntityName;
                        version.VersionNumber = VersionNumber;

                        Context.Versions.Add(version);
                    }else
                    {
                        version.VersionNumber = VersionNumber;
                    }

                    
                    Context.SaveChanges();

                    return true;
                }
                catch (Exception)
                {
                    // Any failure, from the lookup or the save, is turned into false rather than
                    // passed to the caller.
                    return false;
                }
            }
        }
    }
}
