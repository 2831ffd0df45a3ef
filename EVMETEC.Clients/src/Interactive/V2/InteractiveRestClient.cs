/*
 * Gives a blocking interface over InteractiveRestClientAsync: each call runs the matching async
 * method through Task.Run and waits for its value with AwaitResult. Token and the two URIs are
 * read from the wrapped client, which owns the connection. OpenWindow turns a failed status into a
 * ClientException and returns a Window bound back to this client. The convenience overloads only
 * build request objects and pass them to the basic calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EVMETEC.Clients.Common;
using EVMETEC.DomainObject;
using EVMETEC.UI.Service.Model.Common.V1;
using EVMETEC.UI.Service.Model.Common.V2;
using EVMETEC.UI.Service.Model.Interactive.V2;

namespace EVMETEC.Clients.Interactive.V2
{
    public class InteractiveRestClient : IInteractiveRestClient
    {
        /// <summary>
        /// These read through to the wrapped client, so they reflect whatever it currently holds.
        /// </summary>
        public Token Token      => _asyncClient.Token;
        public Uri   SoaUri     => _asyncClient.SoaUri;
        public Uri   UiServerUri => _asyncClient.UiServerUri;

        private readonly InteractiveRestClientAsync _asyncClient;

        /// <summary>
        /// Authenticates synchronously before the async client exists, then hands the resulting
        /// token to it.
        /// </summary>
        public InteractiveRestClient(string soaUri, string user, string password)
        {
            Token t = AuthenticationUtilities.Authenticate(new Uri(soaUri), user, password);
            _asyncClient = new InteractiveRestClientAsync(soaUri, t);
        }

        /// <summary>
        /// A null timeout is passed on as is to the async client.
        /// </summary>
        public InteractiveRestClient(string soaUri, Token token, TimeSpan? timeout = null)
        {
            _asyncClient = new InteractiveRestClientAsync(soaUri, token, timeout);
        }

        public InteractiveRestClient(string soaUri, Token token)
        {
            _asyncClient = new InteractiveRestClientAsync(soaUri, token);
        }

        public Result AddRow(DatawindowPath dwPath)
        {
            // The async call is started on a thread-pool task before the caller blocks on it, so
            // its continuation does not depend on the caller's synchronization context.
            return Task.Run(() => _asyncClient.AddRow(dwPath)).AwaitResult();
        }

        public Result ChangeData(ChangeRequests requests)
        {
            return Task.Run(() => _asyncClient.ChangeData(requests)).AwaitResult();
        }

        /// <summary>
        /// Builds a single change without a datawindow name; the window id comes from the
        /// ChangeRequests constructor.
        /// </summary>
        public Result ChangeData(Guid windowId, string tabName, string fieldName, string value)
        {
            var request = new ChangeRequests(windowId)
            {
                List =
                {
                    new ChangeRequest {TabName = tabName, FieldName = fieldName, Value = value}
                }
            };

            return ChangeData(request);
        }


        /// <summary>
        /// Same as the overload above, but also names the datawindow that holds the field.
        /// </summary>
        public Result ChangeData(Guid windowId, string tabName, string datawindowName, string fieldName, string value)
        {
            var request = new ChangeRequests(windowId)
            {
                List =
                {
                    new ChangeRequest {TabName = tabName, DatawindowName = datawindowName, FieldName = fieldName, Value = value}
                }
            };

            return ChangeData(request);
        }

        public Result ChangeRow(RowPath rowPath)
        {
            return Task.Run(() => _asyncClient.ChangeRow(rowPath)).AwaitResult();
        }

        public Result RunTool(ToolPath toolPath)
        {
            return Task.Run(() => _asyncClient.RunTool(toolPath)).AwaitResult();
        }

        public Result ClearData(Guid windowId)
        {
            return Task.Run(() => _asyncClient.ClearData(windowId)).AwaitResult();
        }

        public void CloseWindow(Guid windowId)
        {
            // Blocks until the close call completes; nothing is returned.
            Task.Run(() => _asyncClient.CloseWindow(windowId)).AwaitResult();
        }

        public void EndSession()
        {
            Task.Run(() => _asyncClient.EndSession()).AwaitResult();
        }

        public WindowData GetData(Guid windowId)
        {
            return Task.Run(() => _asyncClient.GetData(windowId)).AwaitResult();
        }

        public WindowState GetWindow(Guid windowId)
        {
            return Task.Run(() => _asyncClient.GetWindow(windowId)).AwaitResult();
        }

        public void StartSession(UserParameters userParams = null)
        {
            // A null parameter object is forwarded as is.
            Task.Run(() => _asyncClient.StartSession(userParams)).AwaitResult();
        }

        public Window OpenWindow(string windowSpec)
        {
            // The string form is wrapped in a WindowType and goes through the overload below.
            return OpenWindow(new WindowType(windowSpec));
        }

        public Window OpenWindow(WindowType windowSpec)
        {
            var result = Task.Run(() => _asyncClient.OpenWindow(windowSpec)).AwaitResult();
            // A non-Success status throws ClientException carrying the result, so callers receive
            // a Window only when the open succeeded.
            if (result.Status != ResultStatus.Success)
            {
                throw new ClientException(result);
            }
            // The Window keeps this synchronous client together with the open result.
            return new Window(this, result);
        }

        public Result SaveData(Guid windowId)
        {
            return Task.Run(() => _asyncClient.SaveData(windowId)).AwaitResult();
        }

        public OpenTabResult SelectTab(PagePath tabPath)
        {
            return Task.Run(() => _asyncClient.SelectTab(tabPath)).AwaitResult();
        }

        public List<ToolPath> GetTools(Guid windowId, string dwName = null, string fieldName = null, int row = 0)
        {
            return Task.Run(() => _asyncClient.GetTools(windowId, dwName, fieldName, row)).AwaitResult();
        }

        public Result SelectRows(RowsSpecification rowSpec)
        {
            return Task.Run(() => _asyncClient.SelectRows(rowSpec)).AwaitResult();
        }

        public Result SetActiveRows(RowLimitSpecification rowLimitSpecification)
        {
            return Task.Run(() => _asyncClient.SetActiveRows(rowLimitSpecification)).AwaitResult();
        }

        public Result SetActiveRows(Guid windowId, string datawindowName, int startRow, int endRow)
        {
            // Builds the row limit from its parts and reuses the specification overload.
            return SetActiveRows(new RowLimitSpecification(windowId, datawindowName, startRow, endRow));
        }
    }
}
