/*
 * Small immutable value types for sizes and ARGB colours, with a parser for hex colour strings.
 */
using System.Globalization;

namespace IXRIRIX.Common.Graphics.Primitives
{
    public struct UcSizeF
    {
        public static readonly UcSizeF Size24 = new UcSizeF(24, 24);

        public UcSizeF(float width, float height)
        {
            this.Width = width;
            this.Height = height;
        }

        public float Width { get; }

        public float Height { get; }
    }

    public struct UcPointF
    {
        public UcPointF(float x, float y)
        {
        }
    }

    public struct UcColor
    {
        /// <summary>
        /// Alpha 0 makes this fully transparent whatever the RGB bytes are.
        /// </summary>
        public static readonly UcColor Transparent = new UcColor(0, 255, 255, 255);
        public static readonly UcColor Gray = new UcColor(255, 128, 128, 128);

        public UcColor(byte a, byte r, byte g, byte b)
        {
            this.A = a;
            this.R = r;
            this.G = g;
            this.B = b;
        }

        public byte A { get; }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        /// <summary>Reads "#RRGGBB"; anything else is gray.</summary>
        public static UcColor Parse(string hex)
        {
            // Anything that is not exactly '#' plus six hex digits falls back to gray.
            if (hex == null || hex.Length != 7 || hex[0] != '#' || !int.TryParse(hex.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var rgb))
            {
                return Gray;
            }

            // "#FF8000" parses to 0xFF8000, giving R 255, G 128 and B 0, always fully opaque.
            return new UcColor(255, (byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb);
        }
    }
}
