/*
 * Colour swatch whose kColor, set after its XAML loads, is a black brush.
 */
using System.Windows.Media;

namespace kShapes.Views
{
    public partial class AdditiveBlackView : ColorViewBase
    {
        public AdditiveBlackView()
        {
            InitializeComponent();
            kColor = new SolidColorBrush(Colors.Black);
        }
    }
}
