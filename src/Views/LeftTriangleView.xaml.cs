/*
 * Code-behind for the left triangle view. It fills the triangle shape with a solid color and keeps
 * the view model's Color in step with that fill. AddColor mixes a second color into the current
 * fill and returns the mixed result.
 */
using kShapes.Infrastructure;
using kShapes.ViewModels;
using Microsoft.Expression.Shapes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace kShapes.Views
{
    /// <summary>
    /// Interaction logic for LeftTriangleView.xaml
    /// </summary>
    public partial class LeftTriangleView : kViewBase
    {

        public LeftTriangleView()
        {
            InitializeComponent();
            // The shape is created by InitializeComponent, so its XAML fill can only be read after
            // that call; a fill that is not a SolidColorBrush gives null here, and SetColor then
            // throws.
            SolidColorBrush scb = _Shape.Fill as SolidColorBrush;
            SetColor(scb);
        }

        public override void SetColor(SolidColorBrush color)
        {
            _Shape.Fill = color;
            ViewModel.Color = color.Color;
        }

        public override Color AddColor(SolidColorBrush color)
        {
            // Both colors are passed to ColorMixer, and a new brush holding the result replaces
            // the old one.
            var newColor = ColorConversions.ColorMixer((_Shape.Fill as SolidColorBrush).Color, color.Color);
            _Shape.Fill = new SolidColorBrush(newColor);
            ViewModel.Color = newColor;
            return newColor;
        }


    }
}
