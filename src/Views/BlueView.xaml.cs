/*
 * Colour swatch whose kColor, set after its XAML loads, is a blue brush.
 */
using System.Windows.Media;

namespace kShapes.Views
{
    public partial class BlueView : ColorViewBase
    {
        public BlueView()
        {
            InitializeComponent();
            kColor = new SolidColorBrush(Colors.Blue);
        }
    }
}
