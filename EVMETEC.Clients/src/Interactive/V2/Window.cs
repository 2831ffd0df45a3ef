/*
 * Binds one window id to an InteractiveRestClient so window operations can be called without
 * repeating the id. Each method either builds the request object for this window or fills the id
 * into one the caller passed. It then forwards the request to the client and returns the client's
 * result unchanged. The AddRow overloads that take values chain two calls: they add the row, and
 * they apply the changes only when the add returned ResultStatus.Success.
 */
using System;
using System.Collections.Generic;
using EVMETEC.UI.Service.Model.Common.V1;
using EVMETEC.UI.Service.Model.Common.V2;
using EVMETEC.UI.Service.Model.Interactive.V2;

namespace EVMETEC.Clients.Interactive.V2
{
    public class Window
    {
        private readonly InteractiveRestClient _client;

        public Guid WindowId { get; }

        /// <summary>
        /// Set only by the OpenWindowResult constructor; a Window built from a bare id leaves it
        /// null.
        /// </summary>
        public Result OpenResult { get; }

        public Window(InteractiveRestClient client, Guid windowId)
        {
            _client = client;
            WindowId = windowId;
        }

        public Window(InteractiveRestClient client, OpenWindowResult result)
        {
            _client = client;
            OpenResult = result;
            WindowId = result.WindowId;
        }

        public Result AddRow(string datawindowName)
        {
            return _client.AddRow(new DatawindowPath(WindowId, datawindowName));
        }

        public Result AddRow(string datawindowName, string fieldName, string value)
        {
            var result = AddRow(datawindowName);
            // Any status other than Success is returned at once, so no change is attempted on a
            // row that was not added.
            if (result.Status != ResultStatus.Success) 
                return result;

            // The collection initializer calls Add on the List that ChangeRequests already holds.
            // WindowId is left empty here and filled in by ChangeData.
            return ChangeData(new ChangeRequests() { List = { new ChangeRequest() { DatawindowName = datawindowName, FieldName = fieldName, Value = value } } });
        }

        /// <summary>
        /// Modifies the caller's requests object in place. An empty WindowId becomes this window's
        /// id, and a change whose DatawindowName is null or empty is sent with datawindowName.
        /// </summary>
        public Result AddRow(string datawindowName, ChangeRequests requests)
        {
            var result = AddRow(datawindowName);
            if (result.Status != ResultStatus.Success) 
                return result;

            if (requests.WindowId == Guid.Empty) 
                requests.WindowId = WindowId;

            foreach (var chg in requests.List)
            {
                if (string.IsNullOrEmpty(chg.DatawindowName)) 
                    chg.DatawindowName = datawindowName;
            }

            return ChangeData(requests);
        }

        public Result ChangeData(ChangeRequests requests)
        {
            // Only an empty WindowId is replaced, so requests already aimed at another window keep
            // their id.
            if (requests.WindowId == Guid.Empty) 
                requests.WindowId = WindowId;

            return _client.ChangeData(requests);
        }

        public Result ChangeData(string tabName, string fieldName, string value)
        {
            return _client.ChangeData(WindowId, tabName, fieldName, value);
        }

        public Result ChangeData(string tabName, string datawindowName, string fieldName, string value)
        {
            return _client.ChangeData(WindowId, tabName, datawindowName, fieldName, value);
        }

        public Result ChangeRow(string datawindowName, int row)
        {
            return _client.ChangeRow(new RowPath(WindowId, datawindowName, row));
        }

        public Result ClearData()
        {
            return _client.ClearData(WindowId);
        }

        public void Close()
        {
            _client.CloseWindow(WindowId);
        }

        public WindowData GetData()
        {
            return _client.GetData(WindowId);
        }

        public WindowState GetState()
        {
            return _client.GetWindow(WindowId);
        }

        public List<ToolPath> GetTools(string dwName = null, string fieldName = null, int row = 0)
        {
            return _client.GetTools(WindowId, dwName, fieldName, row);
        }

        /// <summary>
        /// Run tool based off a tool path.
        /// </summary>
        /// <param name="toolPath">
        /// <see cref="ToolPath"/>
        /// </param>
        /// <returns><see cref="Result"/></returns>
        public Result RunTool(ToolPath toolPath)
        {
            // Unlike ChangeData, this overwrites any WindowId already set on the caller's
            // ToolPath.
            toolPath.WindowId = WindowId;

            return _client.RunTool(toolPath);
        }

        /// <returns>Result</returns>
        public Result RunTool(string toolName)
        {
            return _client.RunTool(new ToolPath(WindowId, toolName));
        }

        /// <returns>Result</returns>
        public Result RunTool(string dwName, string toolName)
        {
            return _client.RunTool(new ToolPath { WindowId = WindowId, DatawindowName = dwName, ToolName = toolName });
        }

        public Result SaveData()
        {
            return _client.SaveData(WindowId);
        }

        public OpenTabResult SelectTab(string tabName)
        {
            return _client.SelectTab(new PagePath(WindowId, tabName));
        }

        /// <returns>Result</returns>
        public Result SetActiveRows(RowLimitSpecification rowLimitSpecification)
        {
            // Passed through as is; this window's id is not applied to the specification.
            return _client.SetActiveRows(rowLimitSpecification);
        }

        /// <param name="datawindowName">The full spec of the datawindow containing the row targeted for selection.</param>
        /// <param name="startRow">The first (or starting) row to be selected.</param>
        /// <param name="endRow">The last (or ending) row to be selected.</param>
        /// <returns>Result</returns>
        public Result SetActiveRows(string datawindowName, int startRow, int endRow)
        {
            return _client.SetActiveRows(WindowId, datawindowName, startRow, endRow);
        }

    }
}
