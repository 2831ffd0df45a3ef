/*
 * Wraps one interactive window id around the async REST client, so callers can work on a window
 * without passing its id each time. Every method forwards to the shared client and puts this
 * window's id into the path or request it builds. The composite AddRow overloads add a row first.
 * They go on to change data only when that step returns Success, and otherwise return the failed
 * result as is.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EVMETEC.UI.Service.Model.Common.V2;
using EVMETEC.UI.Service.Model.Interactive.V2;

namespace EVMETEC.Clients.Interactive.V2
{
    internal class AsyncWindow
    {
        /// <summary>
        /// Shared client that performs every call; this class keeps no connection state of its own.
        /// </summary>
        private readonly InteractiveRestClientAsync _client;
        public Guid WindowId { get; }
        /// <summary>
        /// Set only by the constructor that takes an OpenWindowResult; it stays null when the
        /// window is built from a bare id.
        /// </summary>
        public Result OpenResult { get; }

        public AsyncWindow(InteractiveRestClientAsync client, Guid windowId)
        {
            _client = client;
            WindowId = windowId;
        }

        public AsyncWindow(InteractiveRestClientAsync client, OpenWindowResult result)
        {
            _client = client;
            OpenResult = result;
            WindowId = result.WindowId;
        }

        public async Task<Result> AddRow(string datawindowName)
        {
            return await _client.AddRow(new DatawindowPath(WindowId, datawindowName));
        }

        public async Task<Result> AddRow(string datawindowName, string fieldName, string value)
        {
            // Adding the row comes first; a non-Success status returns that result, and the change
            // is never sent.
            var r = await AddRow(datawindowName);
            if (r.Status != ResultStatus.Success)
                return r;
            // The collection initializer adds to the List that ChangeRequests already holds. No
            // window id is set here, so ChangeData fills in this window's id when the request's id
            // is empty.
            return await ChangeData(new ChangeRequests
            {
                List = {new ChangeRequest {DatawindowName = datawindowName, FieldName = fieldName, Value = value}}
            });
        }

        public async Task<Result> AddRow(string datawindowName, ChangeRequests requests)
        {
            var r = await AddRow(datawindowName);
            if (r.Status != ResultStatus.Success)
                return r;

            // Fills gaps on the caller's own ChangeRequests object. An empty window id becomes
            // this window's id, and each request without a datawindow name gets the name the row
            // was added to. Values the caller already set are kept.
            if (requests.WindowId == Guid.Empty)
                requests.WindowId = WindowId;

            foreach (var request in requests.List)
            {
                if (string.IsNullOrEmpty(request.DatawindowName))
                    request.DatawindowName = datawindowName;
            }

            return await ChangeData(requests);
        }

        public async Task<Result> ChangeData(ChangeRequests requests)
        {
            // Only an empty id is replaced, so a request already aimed at another window is sent
            // there unchanged.
            if (requests.WindowId == Guid.Empty)
                requests.WindowId = WindowId;
            return await _client.ChangeData(requests);
        }

        public async Task<Result> ChangeData(string tabName, string fieldName, string value)
        {
            // Passes an empty datawindow name, so only the tab and field locate the value.
            return await ChangeData(tabName, "", fieldName, value);
        }

        public async Task<Result> ChangeData(string tabName, string datawindowName, string fieldName, string value)
        {
            // Unlike ChangeData(ChangeRequests), this overload always sets the window id from this
            // window.
            var request = new ChangeRequests
            {
                WindowId = WindowId,
                List = new List<ChangeRequest>
                {
                    new ChangeRequest
                    {
                        TabName = tabName,
                        DatawindowName = datawindowName,
                        FieldName = fieldName,
                        Value = value,
                    }
                }
            };

            return await _client.ChangeData(request);
        }

        public async Task<Result> ChangeRow(string datawindowName, int row)
        {
            return await _client.ChangeRow(new RowPath(WindowId, datawindowName, row));
        }

        public async Task<Result> ClearData()
        {
            return await _client.ClearData(WindowId);
        }

        public async Task Close()
        {
            await _client.CloseWindow(WindowId);
        }

        public async Task<WindowData> GetData()
        {
            return await _client.GetData(WindowId);
        }

        public async Task<WindowState> GetState()
        {
            return await _client.GetWindow(WindowId);
        }

        public async Task<List<ToolPath>> GetTools(string dwName = null, string fieldName = null, int row = 0)
        {
            return await _client.GetTools(WindowId, dwName, fieldName, row);
        }

        public async Task<Result> RunTool(ToolPath toolPath)
        {
            // Overwrites any window id already on the caller's ToolPath, so the tool always runs
            // in this window.
            toolPath.WindowId = WindowId;
            return await _client.RunTool(toolPath);
        }

        public async Task<Result> RunTool(string dwName, string toolName)
        {
            return await _client.RunTool(new ToolPath
            {
                WindowId = WindowId,
                DatawindowName = dwName,
                ToolName = toolName
            });
        }

        public async Task<Result> SaveData()
        {
            return await _client.SaveData(WindowId);
        }

        public async Task<OpenTabResult> SelectTab(string tabName)
        {
            return await _client.SelectTab(new PagePath(WindowId, tabName));
        }

        /// <summary>
        /// Sends the specification unchanged; its window id is not filled in from this window, so
        /// the caller must set it.
        /// </summary>
        public async Task<Result> SetActiveRows(RowLimitSpecification rowLimitSpecification)
        {
            return await _client.SetActiveRows(rowLimitSpecification);
        }

        public async Task<Result> SetActiveRows(string datawindowName, int startRow, int endRow)
        {
            // For example, SetActiveRows("dw", 1, 20) sends a specification with this window's id,
            // datawindow dw, startRow 1 and endRow 20.
            var rls = new RowLimitSpecification(WindowId, datawindowName, startRow, endRow);

            return await _client.SetActiveRows(rls);
        }
    }
}
