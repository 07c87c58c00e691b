using System.Windows.Media;

namespace kShapes.Infrastructure
{
    public static class ColorConversions
    {
        // Equal parts of both: each channel the mean of the two, rounded down, and opaque.
        public static Color ColorMixer(Color current, Color added)
        {
            // Red (255,0,0) mixed with blue (0,0,255) gives (127,0,127), since 255/2 rounds down.
            return Color.FromRgb((byte)((current.R + added.R) / 2), (byte)((current.G + added.G) / 2), (byte)((current.B + added.B) / 2));
        }
    }
}
