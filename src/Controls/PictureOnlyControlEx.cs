using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIX.Presentation.Windows.Controls
{
    public class PictureOnlyControlEx : BaseControlEx
    {
        private Image _image;

        public PictureOnlyControlEx()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Raised on a left click on the control (or, with Forward set, on a child).
        /// </summary>
        public event System.EventHandler<MouseEventArgs> LeftMouseButtonClick;

        /// <summary>
        /// The image drawn at the center of the control, at its own size or shrunk to fit.
        /// </summary>
        public Image Image
        {
            get => _image;
            set { _image = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var scale = System.Math.Min(1f, System.Math.Min((float)Width / _image.Width, (float)Height / _image.Height));
            int w = (int)(_image.Width * scale), h = (int)(_image.Height * scale);
            e.Graphics.DrawImage(_image, (Width - w) / 2, (Height - h) / 2, w, h);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left)
                LeftMouseButtonClick?.Invoke(this, e);
        }
    }
}
