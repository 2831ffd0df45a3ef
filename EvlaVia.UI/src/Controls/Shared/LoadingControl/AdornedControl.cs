using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace EvlaVia.UI.Controls.Shared.LoadingControl
{
    /// <summary>
    /// Hosts a page's content and lays a busy overlay over it while IsAdornerVisible is true.
    /// </summary>
    public class AdornedControl : ContentControl
    {
        public static readonly DependencyProperty IsAdornerVisibleProperty = DependencyProperty.Register(nameof(IsAdornerVisible), typeof(bool),
            typeof(AdornedControl), new FrameworkPropertyMetadata(false, (d, e) => ((AdornedControl)d).UpdateAdorner()));

        private LoadingAdorner adorner;

        public bool IsAdornerVisible
        {
            get => (bool)GetValue(IsAdornerVisibleProperty);
            set => SetValue(IsAdornerVisibleProperty, value);
        }

        public AdornedControl()
        {
            Loaded += (s, e) => UpdateAdorner();
        }

        private void UpdateAdorner()
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
            if (layer == null) return;
            if (IsAdornerVisible && adorner == null)
            {
                adorner = new LoadingAdorner(this);
                layer.Add(adorner);
            }
            else if (!IsAdornerVisible && adorner != null)
            {
                layer.Remove(adorner);
                adorner = null;
            }
        }

        /// <summary>A grey layer with "Loading..." that also catches the clicks.</summary>
        private class LoadingAdorner : Adorner
        {
            private readonly Border overlay;

            public LoadingAdorner(UIElement adornedElement) : base(adornedElement)
            {
                overlay = new Border
                {
                    Background = new SolidColorBrush(Color.FromArgb(0x80, 0xFF, 0xFF, 0xFF)),
                    Child = new TextBlock { Text = "Loading...", FontSize = 16, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center }
                };
                AddVisualChild(overlay);
            }

            protected override int VisualChildrenCount => 1;
            protected override Visual GetVisualChild(int index) => overlay;

            protected override Size ArrangeOverride(Size finalSize)
            {
                overlay.Arrange(new Rect(AdornedElement.RenderSize));
                return finalSize;
            }
        }
    }
}
