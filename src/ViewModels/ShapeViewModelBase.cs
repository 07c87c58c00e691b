/*
 * The data kept for one placed shape: name, colour and location. These are public get/set
 * properties, which XmlSerializer saves and loads.
 */
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;

namespace kShapes.ViewModels
{
    /// <summary>
    /// Lets XmlSerializer write and read each listed subclass inside a list typed by this base
    /// class.
    /// </summary>
    [XmlInclude(typeof(CircleViewModel)), XmlInclude(typeof(SquareViewModel)), XmlInclude(typeof(TriangleViewModel)),
     XmlInclude(typeof(DownTriangleViewModel)), XmlInclude(typeof(LeftTriangleViewModel)), XmlInclude(typeof(RightTriangleViewModel))]
    public class ShapeViewModelBase
    {
        public string ShapeName { get; set; }

        public Color Color { get; set; }

        public Point Location { get; set; }

        /// <summary>
        /// Copies the three values but not other's type; Color and Point are structs, so no value
        /// is shared.
        /// </summary>
        public void CopyFrom(ShapeViewModelBase other)
        {
            ShapeName = other.ShapeName;
            Color = other.Color;
            Location = other.Location;
        }
    }
}
