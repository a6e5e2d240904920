/*
 * Paints one horizontal line across its middle in ForeColor, which starts light gray.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Controls
{
    public class SeparatorControl : Control
    {
        public SeparatorControl()
        {
            this.ForeColor = Color.LightGray;
            // ResizeRedraw repaints on every resize, so the line stays centred.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(this.ForeColor))
            {
                var y = this.Height / 2;
                e.Graphics.DrawLine(pen, 0, y, this.Width, y);
            }
        }
    }
}
