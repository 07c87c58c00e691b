/*
 * Colour swatch whose kColor, set after its XAML loads, is a white brush.
 */
using System.Windows.Media;

namespace kShapes.Views
{
    public partial class AdditiveWhiteView : ColorViewBase
    {
        public AdditiveWhiteView()
        {
            InitializeComponent();
            kColor = new SolidColorBrush(Colors.White);
        }
    }
}
