/*
 * Draws a placeholder avatar: up to two initials in white on a steel-blue disc filling a new
 * bitmap of the given size. GraphicsExtensions, in the same file, converts the view models' image
 * and colour types to System.Drawing ones.
 */
using System.Drawing;
using System.Linq;
using IXRIRIX.Common.Graphics.Primitives;

namespace IXRIRIX.Common.Graphics
{
    /// <summary>Draws the avatar of someone with no photo: the initials of the name on a disc.</summary>
    public static class Avatar
    {
        public static Image Initials(string name, UcSizeF size)
        {
            // Empty words from repeated spaces and words not starting with a letter are skipped;
            // "J. 42 Doe" gives "JD", and a null name gives an empty string on the disc.
            var initials = new string((name ?? string.Empty).Split(' ').Where(w => w.Length > 0 && char.IsLetter(w[0])).Take(2).Select(w => char.ToUpperInvariant(w[0])).ToArray());
            var image = new Bitmap((int)size.Width, (int)size.Height);
            using (var graphics = System.Drawing.Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, size.Height / 3, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Width and height less one keep the disc's edge inside the bitmap.
                graphics.FillEllipse(Brushes.SteelBlue, 0, 0, size.Width - 1, size.Height - 1);
                graphics.DrawString(initials, font, Brushes.White, new RectangleF(0, 0, size.Width, size.Height), format);
            }

            return image;
        }
    }
}

namespace IXRIRIX.Common.Graphics.Default.Extensions
{
    public static class GraphicsExtensions
    {
        /// <summary>The view models already hold their images as System.Drawing images.</summary>
        public static Image ToImage(this Image image) => image;

        /// <summary>
        /// Copies all four channels, so UcColor.Transparent keeps its zero alpha.
        /// </summary>
        public static Color ToColor(this UcColor color) => Color.FromArgb(color.A, color.R, color.G, color.B);
    }
}
