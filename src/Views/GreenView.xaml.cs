/*
 * Colour swatch whose kColor, set after its XAML loads, is a green brush.
 */
using System.Windows.Media;

namespace kShapes.Views
{
    public partial class GreenView : ColorViewBase
    {
        public GreenView()
        {
            InitializeComponent();
            kColor = new SolidColorBrush(Colors.Green);
        }
    }
}
