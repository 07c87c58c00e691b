/*
 * Base user control with a kColor dependency property that holds a SolidColorBrush and defaults to
 * black.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace kShapes.Views
{
    public class ColorViewBase : UserControl
    {
        /// <summary>
        /// The default brush in the metadata is one instance shared by every ColorViewBase until a
        /// value is set; the CLR wrapper below only forwards to GetValue and SetValue.
        /// </summary>
        public static readonly DependencyProperty kColorProperty = DependencyProperty.Register("kColor", typeof(SolidColorBrush), typeof(ColorViewBase), new FrameworkPropertyMetadata(new SolidColorBrush(Colors.Black), kColor_PropertyChanged));

        public SolidColorBrush kColor
        {
            get { return (SolidColorBrush)GetValue(kColorProperty); }
            set { SetValue(kColorProperty, value); }
        }

        private static void kColor_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((ColorViewBase)o).kColor = (SolidColorBrush)e.NewValue;
        }
    }
}
