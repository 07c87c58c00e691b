/*
 * Code-behind for a circle view that keeps the view model's Color equal to the circle's solid
 * fill, and mixes colors into that fill.
 */
using System.Windows.Media;
using kShapes.Infrastructure;

namespace kShapes.Views
{
    public partial class CircleView : kViewBase
    {
        public CircleView()
        {
            InitializeComponent();
            // _Shape only exists after InitializeComponent, so its fill from the XAML is read here
            // and passed to SetColor so the view model starts with that color.
            SolidColorBrush color = _Shape.Fill as SolidColorBrush;
            SetColor(color);   
        }

        public override void SetColor(SolidColorBrush color)
        {
            _Shape.Fill = color;
            ViewModel.Color = color.Color;
        }
        public override Color AddColor(SolidColorBrush color)
        {
            // The current fill must be a SolidColorBrush; otherwise the cast yields null and
            // reading .Color throws.
            Color newColor = ColorConversions.ColorMixer((_Shape.Fill as SolidColorBrush).Color,color.Color);
            _Shape.Fill = new SolidColorBrush(newColor);
            ViewModel.Color = newColor;
            return newColor;
        }
    }
}
