using System.Windows;

namespace kShapes
{
    public partial class App : Application
    {
    }
}
