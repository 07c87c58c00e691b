/*
 * Square shape view that mirrors its solid fill into the view model's Color, both at construction
 * and whenever a color is set or mixed in.
 */
using kShapes.Infrastructure;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace kShapes.Views
{
    /// <summary>
    /// Interaction logic for SquareView.xaml
    /// </summary>
    public partial class SquareView : kViewBase
    {

        public SquareView()
        {
            InitializeComponent();
            // Relies on the XAML fill being a SolidColorBrush, so that the initial model color
            // matches what is drawn.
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
            // The mixed result goes into a fresh brush and into the model, and is then returned to
            // the caller.
            var newColor = ColorConversions.ColorMixer((_Shape.Fill as SolidColorBrush).Color, color.Color);
            _Shape.Fill = new SolidColorBrush(newColor);
            ViewModel.Color = newColor;
            return newColor;
        }


    }
}
