/*
 * Turns a WPF element into a mouse cursor: the element is laid out, rendered to a bitmap and
 * encoded as PNG. The PNG is then wrapped in an in-memory .cur image, which the Cursor constructor
 * reads.
 */
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace kShapes.Infrastructure
{
    public static class CursorHelper
    {
        // Renders the element at its own size and makes a cursor of that image with the given hot spot.
        public static Cursor CreateCursor(UIElement element, int hotX, int hotY)
        {
            // Measuring with no limit and then arranging at the desired size gives the element a
            // size and position to render with, even outside any window.
            element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            element.Arrange(new Rect(element.DesiredSize));
            // The casts truncate, so a desired width of 31.6 gives a 31-pixel image.
            int width = (int)element.DesiredSize.Width;
            int height = (int)element.DesiredSize.Height;

            // At 96 dpi one device-independent unit is one pixel, so the bitmap matches the
            // element's layout size.
            var bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(element);
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            byte[] png;
            using (var pngStream = new MemoryStream())
            {
                encoder.Save(pngStream);
                png = pngStream.ToArray();
            }

            // A .cur file holding one image, the PNG: header, directory entry, image.
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            // Header: reserved zero, type 2 for a cursor, then one image.
            writer.Write((short)0);
            writer.Write((short)2);
            writer.Write((short)1);
            // A size byte of 0 stands for 256, so sizes of 256 or more are written as 0.
            writer.Write((byte)(width < 256 ? width : 0));
            writer.Write((byte)(height < 256 ? height : 0));
            writer.Write((byte)0);
            writer.Write((byte)0);
            // In a cursor's directory entry these two fields hold the hot spot instead of planes
            // and bit depth.
            writer.Write((short)hotX);
            writer.Write((short)hotY);
            // Image byte count, then the image's offset: 6 header bytes plus 16 entry bytes make
            // 22.
            writer.Write(png.Length);
            writer.Write(22);
            writer.Write(png);
            writer.Flush();
            // Rewound so the Cursor constructor reads the file from its start.
            stream.Position = 0;
            return new Cursor(stream);
        }
    }
}
