/*
 * Colour swatch whose kColor, set after its XAML loads, is a solid yellow brush.
 */
using System.Windows.Media;

namespace kShapes.Views
{
    public partial class AdditiveYellowView : ColorViewBase
    {
        public AdditiveYellowView()
        {
            InitializeComponent();
            kColor = new SolidColorBrush(Colors.Yellow);
        }
    }
}
