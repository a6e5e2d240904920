/*
 * Draws coloured borders of chosen widths on the inside edges of any control. Each Set call goes
 * through Change, which on first use for a control creates its Border entry and hooks Paint,
 * Resize and Disposed. Paint then fills four strips from that entry, and Disposed removes the
 * entry again.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Components
{
    public class BorderComponent : Component
    {
        /// <summary>
        /// All widths start at zero and every colour at light gray, so a control shows nothing
        /// until its widths are set.
        /// </summary>
        private class Border
        {
            public Padding Widths;
            public Color Top = Color.LightGray;
            public Color Bottom = Color.LightGray;
            public Color Left = Color.LightGray;
            public Color Right = Color.LightGray;
        }

        private readonly Dictionary<Control, Border> _borders = new Dictionary<Control, Border>();

        public BorderComponent(IContainer container)
        {
            container.Add(this);
        }

        public void SetBorderWidths(Control control, Padding widths) => this.Change(control, b => b.Widths = widths);

        public void SetTopBorderColor(Control control, Color color) => this.Change(control, b => b.Top = color);

        public void SetBottomBorderColor(Control control, Color color) => this.Change(control, b => b.Bottom = color);

        public void SetLeftBorderColor(Control control, Color color) => this.Change(control, b => b.Left = color);

        public void SetRightBorderColor(Control control, Color color) => this.Change(control, b => b.Right = color);

        private void Change(Control control, System.Action<Border> change)
        {
            if (!this._borders.TryGetValue(control, out var border))
            {
                border = new Border();
                this._borders.Add(control, border);
                control.Paint += this.Control_Paint;
                // A resize moves the bottom and right strips, so the whole control is repainted.
                control.Resize += (s, e) => control.Invalidate();
                control.Disposed += (s, e) => this._borders.Remove(control);
            }
            change(border);
            // Every change repaints at once, so the new border shows without waiting for another
            // paint.
            control.Invalidate();
        }

        private void Control_Paint(object sender, PaintEventArgs e)
        {
            var control = (Control)sender;
            var b = this._borders[control];
            var w = b.Widths;
            var size = control.ClientSize;
            Fill(e.Graphics, b.Top, 0, 0, size.Width, w.Top);
            // With a ClientSize height of 40 and a bottom width of 2, this strip starts at y 38
            // and is 2 pixels tall.
            Fill(e.Graphics, b.Bottom, 0, size.Height - w.Bottom, size.Width, w.Bottom);
            // Left and right strips run the full height and are drawn last, so they paint over the
            // corners of the top and bottom strips.
            Fill(e.Graphics, b.Left, 0, 0, w.Left, size.Height);
            Fill(e.Graphics, b.Right, size.Width - w.Right, 0, w.Right, size.Height);
        }

        private static void Fill(System.Drawing.Graphics g, Color color, int x, int y, int width, int height)
        {
            // A zero width skips that side entirely, so no brush is made for it.
            if (width > 0 && height > 0)
            {
                using (var brush = new SolidBrush(color))
                {
                    g.FillRectangle(brush, x, y, width, height);
                }
            }
        }
    }
}
