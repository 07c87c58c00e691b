/*
 * Colour swatch whose kColor, set after its XAML loads, is a red brush.
 */
using System.Windows.Media;

namespace kShapes.Views
{
    public partial class AdditiveRedView : ColorViewBase
    {
        public AdditiveRedView()
        {
            InitializeComponent();
            kColor = new SolidColorBrush(Colors.Red);
        }
    }
}
