using System.Collections.Generic;

namespace EVMETEC.UI.Service.Model.Interactive.V2
{
    public class WindowType
    {
        public string Name { get; set; }

        public WindowType() { }

        public WindowType(string name) : this()
        {
            Name = name;
        }
    }

    public class WindowState
    {
        public List<DatawindowData> Data { get; set; } = new List<DatawindowData>();
    }

    public class WindowData
    {
    }

    public class DatawindowData
    {
        public string[] Columns { get; set; }
        public List<string[]> Data { get; set; } = new List<string[]>();
    }
}
