using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Controls
{
    public class WatermarkTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;
        private string _watermark;
        private Font _watermarkFont;
        private Color _watermarkForeColor = SystemColors.GrayText;

        public class EnterPressedEventArgs : System.EventArgs
        {
            /// <summary>
            /// Set by a handler to have the text cleared once all handlers ran.
            /// </summary>
            public bool ClearInputText { get; set; }
        }

        /// <summary>
        /// Raised when Enter is pressed in the box.
        /// </summary>
        public event System.EventHandler<EnterPressedEventArgs> EnterPressed;

        /// <summary>
        /// The placeholder text shown while the box is empty and unfocused.
        /// </summary>
        public string Watermark
        {
            get => _watermark;
            set { _watermark = value; Invalidate(); }
        }

        /// <summary>
        /// Font of the watermark; null uses the box's Font.
        /// </summary>
        public Font WatermarkFont
        {
            get => _watermarkFont ?? Font;
            set { _watermarkFont = value; Invalidate(); }
        }

        public Color WatermarkForeColor
        {
            get => _watermarkForeColor;
            set { _watermarkForeColor = value; Invalidate(); }
        }

        private bool ShowsWatermark => TextLength == 0 && !Focused && !string.IsNullOrEmpty(_watermark);

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode != Keys.Enter)
                return;
            // No beep and no new line for the Enter key.
            e.SuppressKeyPress = true;
            var args = new EnterPressedEventArgs();
            EnterPressed?.Invoke(this, args);
            if (args.ClearInputText)
                Text = string.Empty;
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // The native box paints itself; the watermark is drawn over it afterwards.
            if (m.Msg == WM_PAINT && ShowsWatermark)
            {
                using (var g = CreateGraphics())
                    TextRenderer.DrawText(g, _watermark, WatermarkFont, ClientRectangle, WatermarkForeColor, BackColor,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }
        }
    }
}
