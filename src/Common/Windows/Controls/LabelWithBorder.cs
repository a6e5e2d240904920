/*
 * A Label that outlines itself with a one-pixel rectangle in BorderColor, which starts gray.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Controls
{
    public class LabelWithBorder : Label
    {
        private Color _borderColor = Color.Gray;

        public Color BorderColor
        {
            get => this._borderColor;
            set
            {
                this._borderColor = value;
                // Repaints so the new colour shows at once.
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(this._borderColor))
            {
                // Width and Height less one keep the rectangle's right and bottom edges inside the
                // label.
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }
    }
}
