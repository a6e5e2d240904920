using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Controls
{
    public class TileControl : ScrollableControl
    {
        private readonly VScrollBar _scrollBar = new VScrollBar { Visible = false };
        private readonly List<Control> _pool = new List<Control>();
        private Dictionary<(int, int), Control> _bound = new Dictionary<(int, int), Control>();
        private List<(int, int)> _visibleItems = new List<(int, int)>();
        private int _columnCount = 1;
        private Padding _controlPadding;
        private bool _fullWidth;
        private int _groupDistance;
        private bool _groupHeaderVisible = true;
        private bool _overflowControls;
        private ScrollbarMode _vScrollbarMode = ScrollbarMode.Auto;
        private int _offset;
        private int _contentHeight;
        private bool _inLayout;
        private bool _layoutAgain;

        public TileControl()
        {
            _scrollBar.SmallChange = 20;
            _scrollBar.ValueChanged += (s, e) =>
            {
                if (_scrollBar.Visible && _scrollBar.Value != _offset)
                {
                    _offset = _scrollBar.Value;
                    ReorganizeControls();
                }
            };
            Controls.Add(_scrollBar);
        }

        /// <summary>Asks for the groups to lay out. Leaving Groups null means no groups.</summary>
        public event EventHandler<VirtualModeInfoEventArgs> VirtualModeInfo;

        /// <summary>Asks which control type hosts a header or item; the handler sets ControlType.</summary>
        public event EventHandler<VirtualModeControlEventArgs> VirtualModeCreateControl;

        /// <summary>Binds a hosted control to the header or item it now shows.</summary>
        public event EventHandler<VirtualModeControlEventArgs> VirtualModeUpdateControl;

        /// <summary>Raised once for each control the pool creates.</summary>
        public event EventHandler<VirtualModeControlEventArgs> VirtualModeControlCreated;

        /// <summary>Raised when the set of items in view changes.</summary>
        public event EventHandler VisibleItemsChanged;

        public int ColumnCount
        {
            get { return _columnCount; }
            set { _columnCount = Math.Max(1, value); ReorganizeControls(); }
        }

        /// <summary>Space around each item.</summary>
        public Padding ControlPadding
        {
            get { return _controlPadding; }
            set { _controlPadding = value; ReorganizeControls(); }
        }

        /// <summary>Items are stretched so the columns fill the client width.</summary>
        public bool FullWidth
        {
            get { return _fullWidth; }
            set { _fullWidth = value; ReorganizeControls(); }
        }

        /// <summary>Vertical space between two groups.</summary>
        public int GroupDistance
        {
            get { return _groupDistance; }
            set { _groupDistance = value; ReorganizeControls(); }
        }

        public bool GroupHeaderVisible
        {
            get { return _groupHeaderVisible; }
            set { _groupHeaderVisible = value; ReorganizeControls(); }
        }

        /// <summary>When false, an item wider than its column is narrowed to fit; when true it keeps its width and may run past the right edge.</summary>
        public bool OverflowControls
        {
            get { return _overflowControls; }
            set { _overflowControls = value; ReorganizeControls(); }
        }

        public ScrollbarMode VScrollbarMode
        {
            get { return _vScrollbarMode; }
            set
            {
                if (_vScrollbarMode != value)
                {
                    _vScrollbarMode = value;
                    ReorganizeControls();
                }
            }
        }

        /// <summary>The items in view: Item1 is the group index, Item2 the item index within the group.</summary>
        public IEnumerable<(int, int)> VisibleItems
        {
            get { return _visibleItems; }
        }

        /// <summary>The headers and items currently hosted and shown.</summary>
        public IEnumerable<Control> HostedControls
        {
            get { return _bound.Values.ToList(); }
        }

        /// <summary>
        /// Asks for the groups again, lays them out and binds a control to every header and item in
        /// view. Every call rebinds all controls in view, so callers use it to refresh their data;
        /// force also gives up which control held which slot, so every slot takes a control afresh.
        /// </summary>
        public void ReorganizeControls(bool force = false)
        {
            // A handler may ask for a new layout while one runs; it is run again once this one ends.
            if (_inLayout)
            {
                _layoutAgain = true;
                return;
            }

            _inLayout = true;
            try
            {
                do
                {
                    _layoutAgain = false;
                    LayoutTiles(force);
                    force = false;
                }
                while (_layoutAgain);
            }
            finally
            {
                _inLayout = false;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ReorganizeControls();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int delta = -e.Delta * SystemInformation.MouseWheelScrollLines * _scrollBar.SmallChange / SystemInformation.MouseWheelScrollDelta;
            int offset = Math.Max(0, Math.Min(_offset + delta, _contentHeight - ClientSize.Height));
            if (offset != _offset)
            {
                _offset = offset;
                ReorganizeControls();
            }
        }

        private int HeaderHeight(GroupInfo group)
        {
            return _groupHeaderVisible ? group.GroupHeaderHeight : 0;
        }

        private int RowCount(GroupInfo group)
        {
            return (Math.Max(0, group.ControlCount) + _columnCount - 1) / _columnCount;
        }

        private void LayoutTiles(bool force)
        {
            var info = new VirtualModeInfoEventArgs();
            VirtualModeInfo?.Invoke(this, info);
            var groups = info.Groups ?? new GroupInfo[0];

            // The content height does not depend on the width, so it decides the scrollbar first.
            var tops = new int[groups.Length];
            int height = 0;
            for (int g = 0; g < groups.Length; g++)
            {
                height += g > 0 ? _groupDistance : 0;
                tops[g] = height;
                height += HeaderHeight(groups[g]) + RowCount(groups[g]) * (groups[g].Size.Height + _controlPadding.Vertical);
            }

            _contentHeight = height;
            int viewHeight = Math.Max(0, ClientSize.Height);
            bool showBar = _vScrollbarMode == ScrollbarMode.Auto && height > viewHeight;
            int width = Math.Max(0, ClientSize.Width - (showBar ? _scrollBar.Width : 0));
            _offset = Math.Max(0, Math.Min(_offset, height - viewHeight));

            // The slots in view: a header has item index -1.
            var slots = new List<Slot>();
            for (int g = 0; g < groups.Length; g++)
            {
                var group = groups[g];
                int y = tops[g] - _offset;
                int headerHeight = HeaderHeight(group);
                if (headerHeight > 0 && y < viewHeight && y + headerHeight > 0)
                {
                    slots.Add(new Slot { Group = g, Index = -1, Tag = group.Tag, Bounds = new Rectangle(0, y, width, headerHeight) });
                }

                y += headerHeight;
                int cellHeight = group.Size.Height + _controlPadding.Vertical;
                int columnWidth = width / _columnCount;
                int itemWidth = _fullWidth ? columnWidth - _controlPadding.Horizontal : group.Size.Width;
                if (!_overflowControls)
                {
                    itemWidth = Math.Min(itemWidth, columnWidth - _controlPadding.Horizontal);
                }

                int cellWidth = itemWidth + _controlPadding.Horizontal;
                if (cellHeight <= 0 || y >= viewHeight)
                {
                    continue;
                }

                int rows = RowCount(group);
                for (int r = y < 0 ? -y / cellHeight : 0; r < rows && y + r * cellHeight < viewHeight; r++)
                {
                    for (int c = 0; c < _columnCount && r * _columnCount + c < group.ControlCount; c++)
                    {
                        var bounds = new Rectangle(c * cellWidth + _controlPadding.Left, y + r * cellHeight + _controlPadding.Top, Math.Max(0, itemWidth), group.Size.Height);
                        slots.Add(new Slot { Group = g, Index = r * _columnCount + c, Tag = group.Tag, Bounds = bounds });
                    }
                }
            }

            foreach (var slot in slots)
            {
                var args = new VirtualModeControlEventArgs(null, slot.Index < 0, slot.Tag, slot.Index);
                VirtualModeCreateControl?.Invoke(this, args);
                slot.ControlType = args.ControlType;
            }

            // A slot keeps the control that showed it last time; the others take free pooled controls.
            var bound = new Dictionary<(int, int), Control>();
            var used = new HashSet<Control>();
            foreach (var slot in slots)
            {
                if (!force && _bound.TryGetValue((slot.Group, slot.Index), out var kept) && kept.GetType() == slot.ControlType)
                {
                    slot.Control = kept;
                    used.Add(kept);
                }
            }

            SuspendLayout();
            foreach (var slot in slots.Where(w => w.Control == null && w.ControlType != null))
            {
                slot.Control = _pool.FirstOrDefault(f => !used.Contains(f) && f.GetType() == slot.ControlType);
                if (slot.Control == null)
                {
                    slot.Control = (Control)Activator.CreateInstance(slot.ControlType);
                    slot.Control.Visible = false;
                    Controls.Add(slot.Control);
                    _pool.Add(slot.Control);
                    VirtualModeControlCreated?.Invoke(this, new VirtualModeControlEventArgs(slot.Control, slot.Index < 0, slot.Tag, slot.Index));
                }

                used.Add(slot.Control);
            }

            foreach (var slot in slots.Where(w => w.Control != null))
            {
                bound[(slot.Group, slot.Index)] = slot.Control;
                VirtualModeUpdateControl?.Invoke(this, new VirtualModeControlEventArgs(slot.Control, slot.Index < 0, slot.Tag, slot.Index));
                slot.Control.Bounds = slot.Bounds;
                slot.Control.Visible = true;
            }

            foreach (var control in _pool.Where(w => !used.Contains(w)))
            {
                control.Visible = false;
            }

            _scrollBar.Visible = showBar;
            if (showBar)
            {
                _scrollBar.Bounds = new Rectangle(ClientSize.Width - _scrollBar.Width, 0, _scrollBar.Width, viewHeight);
                _scrollBar.Maximum = height - 1;
                _scrollBar.LargeChange = Math.Max(1, viewHeight);
                _scrollBar.Value = _offset;
                _scrollBar.BringToFront();
            }

            ResumeLayout(false);

            _bound = bound;
            var visibleItems = slots.Where(w => w.Index >= 0 && w.Control != null).Select(s => (s.Group, s.Index)).ToList();
            if (!visibleItems.SequenceEqual(_visibleItems))
            {
                _visibleItems = visibleItems;
                VisibleItemsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private class Slot
        {
            public int Group;
            public int Index;
            public object Tag;
            public Rectangle Bounds;
            public Type ControlType;
            public Control Control;
        }

        public class VirtualModeControlEventArgs : EventArgs
        {
            public VirtualModeControlEventArgs(Control control, bool isGroupHeader, object groupTag, int index)
            {
                Control = control;
                IsGroupHeader = isGroupHeader;
                GroupTag = groupTag;
                Index = index;
            }

            /// <summary>Set by a VirtualModeCreateControl handler: the type of control that hosts the slot.</summary>
            public Type ControlType { get; set; }

            /// <summary>The item index within its group; -1 for a group header.</summary>
            public int Index { get; private set; }
            public Control Control { get; private set; }
            public bool IsGroupHeader { get; private set; }
            /// <summary>The Tag of the GroupInfo the slot belongs to.</summary>
            public object GroupTag { get; private set; }
        }

        public class VirtualModeInfoEventArgs : EventArgs
        {
            public GroupInfo[] Groups { get; set; }
        }

        public class GroupInfo
        {
            /// <summary>The number of items; 0 leaves only the header (a collapsed group).</summary>
            public int ControlCount { get; set; }
            /// <summary>The size of each item.</summary>
            public Size Size { get; set; }
            public object Tag { get; set; }
            public int GroupHeaderHeight { get; set; }
        }
    }
}
