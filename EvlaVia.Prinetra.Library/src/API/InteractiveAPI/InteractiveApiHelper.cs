/*
 * Runs one record edit through an interactive REST session. UpdateWindow starts the session, opens
 * the window, selects a tab, loads the record by setting its key field, applies each ChangeData in
 * turn, saves, and then closes the window and the session. ChangeData picks the tab-level or
 * datawindow-level change call, and it can build an appended value through AppendValue, which
 * finds the column with GetFieldIndex.
 */
using EVMETEC.Clients.Interactive.V2;
using EvlaVia.Helpers;
using System;

namespace EvlaVia.Prinetra.Library.API.InteractiveAPI
{
    public static class InteractiveApiHelper
    {
        public static void UpdateWindow(string p21Url, string userName, string password, InteractiveWindow interactiveWindow)
        {
            // Declared before the try so the finally block can close whatever exists; each stays
            // null if an earlier step throws.
            EVMETEC.Clients.Interactive.V2.Window window = null;
            InteractiveRestClient interactiveRestClient = null;
            try
            {

                interactiveRestClient = new InteractiveRestClient(p21Url, userName, password);
                @interactiveRestClient.StartSession();
                LogHelper.LogMessage("EVMETEC Session has been started.");

                window = @interactiveRestClient.OpenWindow(interactiveWindow.WindowName);

                // Select the tab
                window.SelectTab(interactiveWindow.TabName);
                LogHelper.LogMessage(interactiveWindow.TabName + " tab has been selected.");

                // Change the key field value
                var result = window.ChangeData(interactiveWindow.TabName, interactiveWindow.KeyFieldName, interactiveWindow.KeyFieldValue);
                // A failed key change stops the run before any edit, and the first server message
                // becomes the exception text.
                if(result.Status != EVMETEC.UI.Service.Model.Interactive.V2.ResultStatus.Success)
                {
                    LogHelper.LogMessage($"{result.Messages?.Count} Error Messages");
                    throw new System.Exception(result.Messages?[0].ToString());
                }

                // State is read only once, before any edit, so every append builds on the values
                // as they stood then; two appends to the same field both start from the same
                // original text.
                var windowState = window.GetState();
                var tabData = windowState.Data[0];

                // Changes are applied in list order, and each call's outcome is stored on its
                // ChangeData.Result and is not checked here.
                foreach(var changeData in interactiveWindow.Changes)
                {
                    ChangeData(window, changeData, windowState, tabData); 
                }

                 result = window.SaveData();
                if(result.Status != EVMETEC.UI.Service.Model.Interactive.V2.ResultStatus.Success)
                {
                    LogHelper.LogMessage($"{result.Messages?.Count} Error Messages");
                    throw new System.Exception(result.Messages?[0].ToString());
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and on failure; the window closes before the session ends, and
                // the null checks cover a failure before either was created.
                window?.Close();
                interactiveRestClient?.EndSession();
                LogHelper.LogMessage("EVMETEC Session has been closed.");
            }
        }

        public static void ChangeData(EVMETEC.Clients.Interactive.V2.Window window,
                                      ChangeData changeData,
                                      EVMETEC.UI.Service.Model.Interactive.V2.WindowState state,
                                      EVMETEC.UI.Service.Model.Interactive.V2.DatawindowData tabData)
        {
            string changeValue = changeData.IsAppendValue ? AppendValue(tabData, changeData.FieldName, changeData.FieldValue) :
                             changeData.FieldValue;

            // A non-blank DataWindowName sends the change to that datawindow inside the tab;
            // otherwise the field is changed on the tab itself.
            if (!String.IsNullOrWhiteSpace(changeData.DataWindowName))
            {
                // Datawindow
                changeData.Result = window.ChangeData(changeData.TabName, changeData.DataWindowName, changeData.FieldName, changeValue);
            }
            else
            {
                // Tab data
                changeData.Result = window.ChangeData(changeData.TabName, changeData.FieldName, changeValue);
            }
        }

        /// <summary>
        /// With a current value "A" and appendValue "B", the result is "A", a newline, then "B"; if
        /// the column is not found or its value is blank, appendValue comes back alone. Only the
        /// first row of tabData is read.
        /// </summary>
        public static string AppendValue(EVMETEC.UI.Service.Model.Interactive.V2.DatawindowData tabData, string fieldName, string appendValue)
        {
            int fieldIndex = GetFieldIndex(tabData, fieldName);
            if (fieldIndex == -1)
            {
                return appendValue;
            }

            var data = tabData.Data[0];
            var fieldData = data[fieldIndex];

            if(!String.IsNullOrWhiteSpace(fieldData))
            {
                return fieldData + Environment.NewLine + appendValue;
            }

            return appendValue;
        }

        /// <summary>
        /// Searches for the first column name equal to fieldName, compared exactly and
        /// case-sensitively, and returns -1 when none matches.
        /// </summary>
        public static int GetFieldIndex(EVMETEC.UI.Service.Model.Interactive.V2.DatawindowData tabData, string fieldName)
        {
            var columns = tabData.Data[0];
            
            for (int i = 0; i < tabData.Columns.Length; i++)
            {
                if (tabData.Columns[i] == fieldName)
                {
                    return i;
                }
            }

            return -1;
        }
    }

    public class ChangeData
    {
        public string TabName { get; set; }
        public string DataWindowName { get; set; }
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
        public bool IsAppendValue { get; set; } = false;

        public EVMETEC.UI.Service.Model.Interactive.V2.Result Result { get; set; }
    }

    public class InteractiveWindow
    {
        public string WindowName { get; set; }
        public string TabName { get; set; }
        public string KeyFieldName { get; set; }
        public string KeyFieldValue { get; set; }
        public System.Collections.Generic.List<ChangeData> Changes { get; set; } = new System.Collections.Generic.List<ChangeData>();
    }
}
