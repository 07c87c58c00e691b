/*
 * Finds the main window by its Name among the application's open windows, or gives null when none
 * matches.
 */
using System.Linq;
using System.Windows;

namespace kShapes.Infrastructure
{
    public static class WindowUtil
    {
        // The window that MainWindow's constructor names Common.WindowNames.Main.
        public static Window MainWindow
        {
            get { return Application.Current.Windows.Cast<Window>().FirstOrDefault(w => w.Name == Common.WindowNames.Main); }
        }
    }
}
