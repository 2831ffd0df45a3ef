/*
 * Contract for a blocking client that drives one interactive session. It starts the session, opens
 * windows, reads their data and state, changes rows, fields and tabs, runs tools, and saves or
 * clears data before closing windows and ending the session. Windows are addressed by Guid, and
 * finer targets by path objects such as RowPath or ToolPath.
 */
using EVMETEC.Clients.Common;
using System;
using System.Collections.Generic;
using EVMETEC.UI.Service.Model.Common.V1;
using EVMETEC.UI.Service.Model.Common.V2;
using EVMETEC.UI.Service.Model.Interactive.V2;
using System.Net.Http;

namespace EVMETEC.Clients.Interactive.V2
{
    public interface IInteractiveRestClient
    {
        Result AddRow(DatawindowPath dwPath);
        Token Token { get; }
        Result ChangeData(ChangeRequests requests);
        Result ChangeRow(RowPath rowPath);
        Result RunTool(ToolPath toolPath);
        Result ClearData(Guid windowId);
        void CloseWindow(Guid windowId);
        void EndSession();
        WindowData GetData(Guid windowId);
        WindowState GetWindow(Guid windowId);
        void StartSession(UserParameters userParams = null);
        Window OpenWindow(WindowType windowSpec);
        Result SaveData(Guid windowId);
        OpenTabResult SelectTab(PagePath tabPath);
        List<ToolPath> GetTools(Guid windowId, string dwName = null, string fieldName = null, int row = 0);
    }
}
