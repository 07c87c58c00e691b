using System;
using System.Windows;

namespace kShapes.Infrastructure.GenericDragDrop
{
    /// <summary>
    /// Raised by DragDropHelper.ItemDropped, which sets both values.
    /// </summary>
    public class DragDropEventArgs : EventArgs
    {
        // The element that was dragged.
        public object Content { get; set; }

        // Where the mouse was released, in the drop target's coordinates.
        public Point DropMouseUp { get; set; }
    }
}
