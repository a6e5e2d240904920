/*
 * Draws a clickable group header, with a small filled triangle whose direction follows IsOpen
 * followed by Text in bold, cut with an ellipsis when too wide. Left single clicks and double
 * clicks both raise IconClicked. The control never changes IsOpen itself, so a handler must set
 * it, and that repaints the header.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIX.Presentation.Windows.Controls
{
    public class PresenceGroupHeaderControl : UserControl
    {
        private const int IconSize = 8;
        private bool _isOpen = true;

        public PresenceGroupHeaderControl()
        {
            // ResizeRedraw repaints on every resize, keeping the triangle and text centered
            // vertically.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Raised when the header (its icon or title) is clicked.
        /// </summary>
        public event System.EventHandler IconClicked;

        /// <summary>
        /// Whether the group is expanded: a down triangle when open, a right one when closed.
        /// </summary>
        public bool IsOpen
        {
            get => _isOpen;
            // The arrow is drawn only in OnPaint, so a change needs a repaint.
            set { _isOpen = value; Invalidate(); }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            // The triangle starts 8 pixels inside the left padding. For example, a height of 24
            // gives cy 12.
            int x = Padding.Left + 8, cy = Height / 2;
            // With IconSize 8 and integer division, the open triangle is (x, cy-2), (x+8, cy-2),
            // (x+4, cy+3), pointing down. The closed one is (x+2, cy-4), (x+2, cy+4), (x+7, cy),
            // pointing right.
            var triangle = _isOpen
                ? new[] { new Point(x, cy - IconSize / 4), new Point(x + IconSize, cy - IconSize / 4), new Point(x + IconSize / 2, cy + IconSize / 4 + 1) }
                : new[] { new Point(x + IconSize / 4, cy - IconSize / 2), new Point(x + IconSize / 4, cy + IconSize / 2), new Point(x + IconSize * 3 / 4 + 1, cy) };
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (var brush = new SolidBrush(ForeColor))
                g.FillPolygon(brush, triangle);
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                // The text starts 8 pixels after the icon. For example, with zero padding and
                // width 200, it starts at 24 and is 176 wide.
                var textBounds = new Rectangle(x + IconSize + 8, 0, Width - (x + IconSize + 8) - Padding.Right, Height);
                // NoPrefix shows ampersands literally instead of as mnemonics.
                TextRenderer.DrawText(g, Text, bold, textBounds, ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left)
                IconClicked?.Invoke(this, System.EventArgs.Empty);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // The second click of a quick pair comes only as a double click; it toggles again.
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left)
                IconClicked?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
