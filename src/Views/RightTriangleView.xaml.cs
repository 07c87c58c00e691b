using System.Windows.Media;
using kShapes.Infrastructure;

namespace kShapes.Views
{
    public partial class RightTriangleView : kViewBase
    {
        public RightTriangleView()
        {
            InitializeComponent();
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
            Color temp_color = ColorConversions.ColorMixer((_Shape.Fill as SolidColorBrush).Color,color.Color);
            _Shape.Fill = new SolidColorBrush(temp_color);
            ViewModel.Color = temp_color;
            return temp_color;
        }
    }
}
