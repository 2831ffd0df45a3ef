/*
 * A row addressed by its path, with column data keyed by name and its row state.
 */
using System.Collections.Generic;
using EVMETEC.UI.Service.Model.Common.V1;

namespace EVMETEC.UI.Service.Model.Common.V2
{
    public interface IRow
    {
        FqRowPath Path { get; set; }
        Dictionary<string, object> Data { get; set; }
        RowState Properties { get; set; }
    }
}
