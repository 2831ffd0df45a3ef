/*
 * Members shared by visual widgets: name, caption, integer position and size, visibility, and
 * whether the caption labels a group.
 */
namespace EVMETEC.UI.Service.Model.Full.V1.Window
{
    public interface IVisualWidget
    {
        string Name { get; set; }
        string Caption { get; set; }
        int Top { get; set; }
        int Left { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        bool IsVisible { get; set; }
        bool IsCaptionForGroup { get; set; }
    }
}
