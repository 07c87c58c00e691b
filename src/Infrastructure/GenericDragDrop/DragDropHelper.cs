/*
 * The whole drag state lives in three static fields, so only one drag runs at a time. A left press
 * on a marked element records it and the press point and captures the mouse. Moves then float a
 * 70%-opaque picture of it on the main window's _AdornerLayer. The release clears the state before
 * it decides on the drop. The move and release handlers ignore any sender other than the recorded
 * _source, so a press must come first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace kShapes.Infrastructure.GenericDragDrop
{
    // Drags a copy of a source element over the main window's _AdornerLayer and raises ItemDropped
    // when it is released inside _DropTarget.
    public static class DragDropHelper
    {
        /// <summary>
        /// True hooks the three mouse handlers on the element, false unhooks them. It must be set
        /// on a FrameworkElement, since the change handler casts to one.
        /// </summary>
        public static readonly DependencyProperty IsDragSourceProperty = DependencyProperty.RegisterAttached("IsDragSource", typeof(bool), typeof(DragDropHelper),
            new PropertyMetadata(false, IsDragSource_PropertyChanged));

        /// <summary>
        /// Raised with the dragged element as sender and as Content.
        /// </summary>
        public static event EventHandler<DragDropEventArgs> ItemDropped;

        private static FrameworkElement _source;
        /// <summary>
        /// Press point in the source's own coordinates. It is later the offset between the mouse
        /// and the copy's top-left corner, so the grab point stays under the mouse.
        /// </summary>
        private static Point _mouseDownInSource;
        /// <summary>
        /// Null until the first real move of a drag; a non-null copy at release is what makes the
        /// gesture a drag rather than a click.
        /// </summary>
        private static Rectangle _copy;

        public static bool GetIsDragSource(DependencyObject o)
        {
            return (bool)o.GetValue(IsDragSourceProperty);
        }

        public static void SetIsDragSource(DependencyObject o, bool value)
        {
            o.SetValue(IsDragSourceProperty, value);
        }

        private static void IsDragSource_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var fe = (FrameworkElement)o;
            // The change callback runs only when the value changes, so setting true again does not
            // add the handlers twice.
            if ((bool)e.NewValue)
            {
                fe.MouseLeftButtonDown += Source_MouseLeftButtonDown;
                fe.MouseMove += Source_MouseMove;
                fe.MouseLeftButtonUp += Source_MouseLeftButtonUp;
            }
            else
            {
                fe.MouseLeftButtonDown -= Source_MouseLeftButtonDown;
                fe.MouseMove -= Source_MouseMove;
                fe.MouseLeftButtonUp -= Source_MouseLeftButtonUp;
            }
        }

        private static MainWindow Main
        {
            get { return (MainWindow)WindowUtil.MainWindow; }
        }

        private static void Source_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _source = (FrameworkElement)sender;
            _mouseDownInSource = e.GetPosition(_source);
            // Capture keeps move and release events coming to the source while the mouse is
            // outside it. Handled stops the press from bubbling to parents.
            _source.CaptureMouse();
            e.Handled = true;
        }

        private static void Source_MouseMove(object sender, MouseEventArgs e)
        {
            // Ignores moves over other drag sources and moves without the left button held.
            if (_source != sender || e.LeftButton != MouseButtonState.Pressed)
                return;

            if (_copy == null)
            {
                // Taking the capture can raise a move where the mouse stood still.
                if (e.GetPosition(_source) == _mouseDownInSource)
                    return;
                // A VisualBrush paints the live source, so the copy shows any change to it during
                // the drag.
                _copy = new Rectangle
                {
                    Width = _source.ActualWidth,
                    Height = _source.ActualHeight,
                    Fill = new VisualBrush(_source),
                    Opacity = 0.7
                };
                Main._AdornerLayer.Children.Add(_copy);
            }
            var where = e.GetPosition(Main._AdornerLayer);
            // With the press at 10,5 in the source and the mouse at 200,100 on the layer, the copy
            // sits at 190,95.
            Canvas.SetLeft(_copy, where.X - _mouseDownInSource.X);
            Canvas.SetTop(_copy, where.Y - _mouseDownInSource.Y);
        }

        private static void Source_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_source != sender)
                return;

            // The fields are cleared first, so the helper is idle again before ReleaseMouseCapture
            // or any ItemDropped handler runs.
            var source = _source;
            bool moved = _copy != null;
            if (moved)
                Main._AdornerLayer.Children.Remove(_copy);
            _copy = null;
            _source = null;
            source.ReleaseMouseCapture();
            e.Handled = true;

            var dropTarget = Main._DropTarget;
            var where = e.GetPosition(dropTarget);
            // Edges count as inside: on a 300-wide target x = 300 drops and x = -1 does not. A
            // release without any move raises nothing.
            if (moved && where.X >= 0 && where.Y >= 0 && where.X <= dropTarget.ActualWidth && where.Y <= dropTarget.ActualHeight
                && ItemDropped != null)
            {
                ItemDropped(source, new DragDropEventArgs { Content = source, DropMouseUp = where });
            }
        }
    }
}
