using System.Drawing;
using System.Windows.Forms;
using IXRIRIX.Common.Windows.Controls;

namespace IXRIRIX.Presentation.Windows.Controls
{
    public class SearchControl : UserControl
    {
        private readonly WatermarkTextBox _textBox;
        private readonly Timer _delayTimer = new Timer { Interval = 400 };

        public SearchControl()
        {
            _textBox = new WatermarkTextBox
            {
                BorderStyle = BorderStyle.None,
                Watermark = "Search",
                BackColor = Color.White
            };
            _textBox.TextChanged += (s, e) =>
            {
                // Every change restarts the delay, so DelayedSearchQueryChanged fires once per pause.
                _delayTimer.Stop();
                _delayTimer.Start();
                SearchQueryChanged?.Invoke(this, System.EventArgs.Empty);
            };
            _textBox.EnterPressed += (s, e) => SearchAction?.Invoke(this, e);
            _delayTimer.Tick += (s, e) =>
            {
                _delayTimer.Stop();
                DelayedSearchQueryChanged?.Invoke(this, System.EventArgs.Empty);
            };
            Controls.Add(_textBox);
            BackColor = Color.White;
        }

        /// <summary>
        /// Raised on every change of the query.
        /// </summary>
        public event System.EventHandler SearchQueryChanged;

        /// <summary>
        /// Raised once the query has not changed for 400 ms.
        /// </summary>
        public event System.EventHandler DelayedSearchQueryChanged;

        /// <summary>
        /// Raised on Enter; a handler that sets ClearInputText has the query cleared afterwards.
        /// </summary>
        public event System.EventHandler<WatermarkTextBox.EnterPressedEventArgs> SearchAction;

        public string SearchQuery
        {
            get => _textBox.Text;
            set => _textBox.Text = value ?? string.Empty;
        }

        /// <summary>
        /// Back color of the box and of the control around it.
        /// </summary>
        public Color SearchBackColor
        {
            get => _textBox.BackColor;
            set { _textBox.BackColor = value; BackColor = value; }
        }

        public Font SearchFont
        {
            get => _textBox.Font;
            set { _textBox.Font = value; PerformLayout(); }
        }

        public Color SearchForeColor
        {
            get => _textBox.ForeColor;
            set => _textBox.ForeColor = value;
        }

        public Font WatermarkFont
        {
            get => _textBox.WatermarkFont;
            set => _textBox.WatermarkFont = value;
        }

        public Color WatermarkForeColor
        {
            get => _textBox.WatermarkForeColor;
            set => _textBox.WatermarkForeColor = value;
        }

        /// <summary>
        /// Puts the focus in the box. Unless keepQuery is true the query is cleared first, so the
        /// search starts empty.
        /// </summary>
        public void ActivateEmptySearch(bool keepQuery)
        {
            if (!keepQuery)
                ResetSearchQuery();
            _textBox.Focus();
        }

        /// <summary>
        /// Clears the query, which raises both change events as typing would.
        /// </summary>
        public void ResetSearchQuery()
        {
            _textBox.Text = string.Empty;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // The single-line box keeps its font height; it is centred vertically.
            _textBox.SetBounds(3, (ClientSize.Height - _textBox.Height) / 2, ClientSize.Width - 6, _textBox.Height);
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            _textBox.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _delayTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
