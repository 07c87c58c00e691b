/*
 * Code-behind that only loads the My shapes toolbox's XAML layout.
 */
using System.Windows.Controls;

namespace kShapes.Views
{
    public partial class MyShapeToolboxView : UserControl
    {
        public MyShapeToolboxView()
        {
            InitializeComponent();
        }
    }
}
