using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIX.Presentation.Windows.Controls
{
    public class BaseControlEx : UserControl
    {
        [System.Flags]
        public enum ForwardEvents
        {
            None = 0,
            MouseClick = 1,
            MouseDoubleClick = 2,
            All = MouseClick | MouseDoubleClick
        }

        private readonly Timer _leaveTimer = new Timer { Interval = 100 };
        private Color _unselectedColor = Color.Empty;
        private Color _hoverColor = Color.Empty;
        private bool _isMouseInside;

        public BaseControlEx()
        {
            // The timer catches a leave that no MouseLeave reports, e.g. a fast move off a child.
            _leaveTimer.Tick += (s, e) => CheckMouseLeave();
            MouseEnter += OnAnyMouseEnter;
            MouseLeave += OnAnyMouseLeave;
        }

        /// <summary>
        /// Which mouse events of child controls are raised again on this control.
        /// </summary>
        public ForwardEvents Forward { get; set; }

        public string ToolTip { get; set; }

        /// <summary>
        /// BackColor while the mouse is not over the control (once this or HoverColor is set).
        /// </summary>
        public Color UnselectedColor
        {
            get => _unselectedColor;
            set { _unselectedColor = value; UpdateHoverColor(); }
        }

        /// <summary>
        /// BackColor while the mouse is over the control or one of its children.
        /// </summary>
        public Color HoverColor
        {
            get => _hoverColor;
            set { _hoverColor = value; UpdateHoverColor(); }
        }

        /// <summary>
        /// Called when the control is pinned in its window; nothing by default.
        /// </summary>
        public virtual void Pinned()
        {
        }

        /// <summary>
        /// Called once the mouse enters the control's bounds, not when it moves between children.
        /// </summary>
        protected virtual void OnActuallyMouseEnter()
        {
        }

        /// <summary>
        /// Called once the mouse leaves the control's bounds.
        /// </summary>
        protected virtual void OnActuallyMouseLeave()
        {
        }

        /// <summary>
        /// Releases the subclass's own resources; called from Dispose when disposing.
        /// </summary>
        protected virtual void InnerDispose()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _leaveTimer.Dispose();
                InnerDispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Hook(e.Control);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            Unhook(e.Control);
        }

        private void Hook(Control c)
        {
            // Removing first keeps exactly one handler when a control is added again.
            Unhook(c);
            // Clicks inside a nested BaseControlEx reach this control only through that control's
            // own click events (its Forward decides), so none is forwarded twice.
            if (!IsInsideNestedBaseControl(c))
            {
                c.MouseClick += OnChildMouseClick;
                c.MouseDoubleClick += OnChildMouseDoubleClick;
            }
            c.MouseEnter += OnAnyMouseEnter;
            c.MouseLeave += OnAnyMouseLeave;
            c.ControlAdded += OnChildControlAdded;
            c.ControlRemoved += OnChildControlRemoved;
            foreach (Control child in c.Controls)
                Hook(child);
        }

        private void Unhook(Control c)
        {
            c.MouseClick -= OnChildMouseClick;
            c.MouseDoubleClick -= OnChildMouseDoubleClick;
            c.MouseEnter -= OnAnyMouseEnter;
            c.MouseLeave -= OnAnyMouseLeave;
            c.ControlAdded -= OnChildControlAdded;
            c.ControlRemoved -= OnChildControlRemoved;
            foreach (Control child in c.Controls)
                Unhook(child);
        }

        private bool IsInsideNestedBaseControl(Control c)
        {
            for (var p = c.Parent; p != null && p != this; p = p.Parent)
                if (p is BaseControlEx)
                    return true;
            return false;
        }

        private void OnChildControlAdded(object sender, ControlEventArgs e) => Hook(e.Control);

        private void OnChildControlRemoved(object sender, ControlEventArgs e) => Unhook(e.Control);

        private MouseEventArgs Translate(object sender, MouseEventArgs e)
        {
            var p = PointToClient(((Control)sender).PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        private void OnChildMouseClick(object sender, MouseEventArgs e)
        {
            if ((Forward & ForwardEvents.MouseClick) != 0)
                OnMouseClick(Translate(sender, e));
        }

        private void OnChildMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if ((Forward & ForwardEvents.MouseDoubleClick) != 0)
                OnMouseDoubleClick(Translate(sender, e));
        }

        private bool IsMouseOver()
        {
            if (!Visible || IsDisposed)
                return false;
            // Only the part not clipped by the parents counts, so a half-scrolled item does not
            // claim the area outside its list.
            var r = RectangleToScreen(ClientRectangle);
            for (var p = Parent; p != null; p = p.Parent)
                r.Intersect(p.RectangleToScreen(p.ClientRectangle));
            return r.Contains(Cursor.Position);
        }

        private void OnAnyMouseEnter(object sender, System.EventArgs e)
        {
            if (_isMouseInside)
                return;
            _isMouseInside = true;
            _leaveTimer.Start();
            UpdateHoverColor();
            OnActuallyMouseEnter();
        }

        private void OnAnyMouseLeave(object sender, System.EventArgs e) => CheckMouseLeave();

        private void CheckMouseLeave()
        {
            if (!_isMouseInside || IsMouseOver())
                return;
            _isMouseInside = false;
            _leaveTimer.Stop();
            UpdateHoverColor();
            OnActuallyMouseLeave();
        }

        private void UpdateHoverColor()
        {
            if (_hoverColor.IsEmpty && _unselectedColor.IsEmpty)
                return;
            // With no hover color the unselected one stays; an empty unselected color falls back
            // to the parent's.
            BackColor = _isMouseInside && !_hoverColor.IsEmpty ? _hoverColor : _unselectedColor;
        }
    }
}
