/*
 * Marker attribute with no data and no AttributeUsage, so the default rules apply and it can go on
 * any target.
 */
#region

using System;

#endregion

namespace EVMETEC.Service.Contracts.Common
{
    public class FileDownloadInspectorBehaviorAttribute : Attribute
    {
        #region Constructor

        public FileDownloadInspectorBehaviorAttribute()
        {
        }

        #endregion
    }
}
