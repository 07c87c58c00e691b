// Stand-in for the Blend SDK's Microsoft.Expression.Shapes.RegularPolygon (Microsoft.Expression.Drawing),
// which no package registry here serves: a regular polygon, or a star, that fills its layout box.
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/drawing", "Microsoft.Expression.Shapes")]

namespace Microsoft.Expression.Shapes
{
    public class RegularPolygon : Shape
    {
        public static readonly DependencyProperty PointCountProperty = DependencyProperty.Register("PointCount", typeof(double), typeof(RegularPolygon),
            new FrameworkPropertyMetadata(3.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty InnerRadiusProperty = DependencyProperty.Register("InnerRadius", typeof(double), typeof(RegularPolygon),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double PointCount
        {
            get { return (double)GetValue(PointCountProperty); }
            set { SetValue(PointCountProperty, value); }
        }

        public double InnerRadius
        {
            get { return (double)GetValue(InnerRadiusProperty); }
            set { SetValue(InnerRadiusProperty, value); }
        }

        // The corners lie on the ellipse inscribed in the render box, the first one at the top centre;
        // below an InnerRadius of 1 an inner corner at that fraction of the radius lies between each two.
        protected override Geometry DefiningGeometry
        {
            get
            {
                int corners = Math.Max(3, (int)PointCount);
                bool star = InnerRadius < 1;
                int points = star ? 2 * corners : corners;
                double inset = Stroke == null ? 0 : StrokeThickness / 2;
                double rx = Math.Max(0, RenderSize.Width / 2 - inset);
                double ry = Math.Max(0, RenderSize.Height / 2 - inset);
                var centre = new Point(RenderSize.Width / 2, RenderSize.Height / 2);

                var geometry = new StreamGeometry();
                using (var context = geometry.Open())
                {
                    for (int i = 0; i < points; i++)
                    {
                        double angle = 2 * Math.PI * i / points;
                        double scale = star && i % 2 == 1 ? InnerRadius : 1;
                        var corner = new Point(centre.X + rx * scale * Math.Sin(angle), centre.Y - ry * scale * Math.Cos(angle));
                        if (i == 0) context.BeginFigure(corner, true, true);
                        else context.LineTo(corner, true, true);
                    }
                }
                geometry.Freeze();
                return geometry;
            }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            return new Size(0, 0);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            return finalSize;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Pen pen = Stroke == null ? null : new Pen(Stroke, StrokeThickness);
            drawingContext.DrawGeometry(Fill, pen, DefiningGeometry);
        }
    }
}
