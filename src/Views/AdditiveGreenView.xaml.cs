/*
 * Colour swatch whose kColor, set after its XAML loads, is a green brush.
 */
using System.Windows.Media;

namespace kShapes.Views
{
    public partial class AdditiveGreenView : ColorViewBase
    {
        public AdditiveGreenView()
        {
            InitializeComponent();
            kColor = new SolidColorBrush(Colors.Green);
        }
    }
}
