/*
 * Makes three bitmaps, 16, 24 and 32 pixels square, once, and hands the same instances to every
 * caller.
 */
using System.Drawing;

namespace IXRIRIX.Presentation.Windows.Properties
{
    /// <summary>The program's images. The art is missing: each is a blank placeholder square.</summary>
    internal static class Resources
    {
        internal static Bitmap placeholder16 { get; } = Placeholder(16);

        internal static Bitmap placeholder24 { get; } = Placeholder(24);

        internal static Bitmap placeholder32 { get; } = Placeholder(32);

        private static Bitmap Placeholder(int size)
        {
            var image = new Bitmap(size, size);
            using (var graphics = System.Drawing.Graphics.FromImage(image))
            {
                graphics.Clear(Color.WhiteSmoke);
                // A one-pixel outline covers width plus one pixels, so size - 1 keeps it inside:
                // at 16 it spans pixels 0 to 15.
                graphics.DrawRectangle(Pens.DarkGray, 0, 0, size - 1, size - 1);
            }

            return image;
        }
    }
}
