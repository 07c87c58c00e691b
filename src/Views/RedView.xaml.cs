/*
 * Colour swatch whose kColor, set after its XAML loads, is red.
 */
using System.Windows.Media;

namespace kShapes.Views
{
    public partial class RedView : ColorViewBase
    {
        public RedView()
        {
            InitializeComponent();
            kColor = new SolidColorBrush(Colors.Red);
        }
    }
}
