// Label with a 1-pixel border in BorderColor around it.
using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Controls
{
    public class LabelWithBorder : Label
    {
        private Color borderColor = Color.Gray;

        public Color BorderColor
        {
            get => this.borderColor;
            set
            {
                this.borderColor = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(this.borderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }
    }
}
