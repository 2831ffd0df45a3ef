using System;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Common;
using Dapper;
using EvlaVia.Entity.Dynamic;
using Newtonsoft.Json;

namespace EvlaVia.Syspro.Library.Repository
{
    public abstract partial class MasterRepositoryDapper
    {
        #region " 1. OVERRIDABLE METHODS "

        /// <summary>
        /// Updates the order to mark it as having been communicated to the WMS
        /// </summary>
        /// <param name="orderId">The order ID</param>
        /// <param name="nextDetailLine">The next detail line available - needed to be able to insert new detail lines</param>
        /// <param name="isUpdateStatus">Indicates whether we also need to move the order to the next status in the order lifecycle (e.g. GF - In Process)</param>
        /// <param name="shipRequest">The Evlavia Ship Request</param>
        protected internal abstract void Update(string orderId, decimal nextDetailLine, Boolean isUpdateStatus, ShipRequest shipRequest, ShipResult shipResult);

        #endregion

        #region " 2. NON-OVERRIDABLE METHODS "
        internal abstract Int32 GetCountByOrderId(string orderId);
        internal abstract void UpdateStatusFromVoider(string orderId);
        #endregion 
    }
}
