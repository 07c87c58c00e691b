/*
 * Colour swatch whose kColor, set after its XAML loads, is a yellow brush.
 */
using System.Windows.Media;

namespace kShapes.Views
{
    public partial class YellowView : ColorViewBase
    {
        public YellowView()
        {
            InitializeComponent();
            kColor = new SolidColorBrush(Colors.Yellow);
        }
    }
}
