/*
 * Colour swatch whose kColor, set after its XAML loads, is a black brush.
 */
using System.Windows.Media;

namespace kShapes.Views
{
    public partial class BlackView : ColorViewBase
    {
        public BlackView()
        {
            InitializeComponent();
            kColor = new SolidColorBrush(Colors.Black);
        }
    }
}
