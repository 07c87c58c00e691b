/*
 * Code-behind that only loads this view's XAML layout.
 */
using System.Windows.Controls;

namespace kShapes.Views
{
    public partial class CursorView : UserControl
    {
        public CursorView()
        {
            InitializeComponent();
        }
    }
}
