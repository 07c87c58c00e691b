/*
 * Code-behind that only loads the basic shape toolbox's XAML layout.
 */
using System.Windows.Controls;

namespace kShapes.Views
{
    public partial class BasicShapeToolboxView : UserControl
    {
        public BasicShapeToolboxView()
        {
            InitializeComponent();
        }
    }
}
