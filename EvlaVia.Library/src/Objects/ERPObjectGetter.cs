/*
 * Picks the entity list for the licensed ERP by comparing Config.License.ERPName against ERPName
 * values and delegating to that ERP's own object getter. Some branches compare against the enum's
 * name via ToString and others against its description via GetEnumDescription, so the configured
 * string must match whichever form its branch uses. Generic yields an empty list while an
 * unrecognized name yields null, so callers must tell these two cases apart.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Prinetra.Library;
using EvlaVia.Prinetra.Library.API;
using EvlaVia.Syspro.Library;
using EvlaVia.Syteline.Library;
using EvlaVia.Syteline.Library.API;
using System.Collections.Generic;

namespace EvlaVia.Library.Objects
{
    class ERPObjectGetter
    {
        internal List<EvlaViaEntity> GetAllEntities()
        {
            // Branches are checked in order and each returns at once, so the first match wins.
            if (EvlaVia.Configuration.Config.License.ERPName == ERPName.SYSPRO.ToString())
            {
                var sysproObjectGetter = new SysproObjectGetter();

                return sysproObjectGetter.GetAllEntities();
            }
            else if (EvlaVia.Configuration.Config.License.ERPName == ERPName.Prinetra.GetEnumDescription())
            {
                var objectGetter = new PrinetraObjectGetter();
                return objectGetter.GetAllEntities();
            }
            else if (EvlaVia.Configuration.Config.License.ERPName == ERPName.P21Cloud.GetEnumDescription())
            {
                // P21Cloud chooses by IsAPIsOnly: the API-only getter, otherwise the same Prinetra
                // getter used by the Prinetra branch.
                var config = EvlaVia.Configuration.Config.ERP.P21Cloud;
                if (config.IsAPIsOnly)
                {
                    var objectGetter = new P21CloudObjectGetter();
                    return objectGetter.GetAllEntities();
                }
                else
                {
                    var objectGetter = new PrinetraObjectGetter();
                    return objectGetter.GetAllEntities();
                }
            }
            else if (EvlaVia.Configuration.Config.License.ERPName == ERPName.Syteline.ToString())
            {
                var objectGetter = new SytelineObjectGetter();
                return objectGetter.GetAllEntities();

            }
            else if (EvlaVia.Configuration.Config.License.ERPName == ERPName.Acclaim.ToString())
            {
                var objectGetter = new Acclaim.Library.AcclaimObjectGetter();
                return objectGetter.GetAllEntities();
            }
            else if (EvlaVia.Configuration.Config.License.ERPName == ERPName.BrironixE9.GetEnumDescription())
            {
                var objectGetter = new Brironix.Library.BrironixObjectGetter();
                return objectGetter.GetAllEntities();
            }
            else if (EvlaVia.Configuration.Config.License.ERPName == ERPName.SytelineCloud.GetEnumDescription())
            {
                var objectGetter = new StylineCloudObjectGetter();
                return objectGetter.GetAllEntities();
            }
            else if (EvlaVia.Configuration.Config.License.ERPName == ERPName.Generic.ToString())
            {
                // An empty list rather than null, so Generic counts as a recognized ERP that
                // exposes no entities.
                return new List<EvlaViaEntity>();
            }
            else
                return null;
        }
    }
}
