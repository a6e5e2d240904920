// Lets the user resize its owner form by dragging within GripSize pixels of the form's edges.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Components
{
    public class ResizableFormComponent : Component
    {
        private Form owner;
        private AnchorStyles dragEdges;
        private Rectangle dragBounds;
        private Point dragStart;

        public ResizableFormComponent(IContainer container)
        {
            container.Add(this);
        }

        public int GripSize { get; set; } = 5;

        public Form Owner
        {
            get => this.owner;
            set
            {
                if (this.owner != null)
                {
                    this.owner.MouseDown -= this.Owner_MouseDown;
                    this.owner.MouseMove -= this.Owner_MouseMove;
                    this.owner.MouseUp -= this.Owner_MouseUp;
                    this.owner.MouseLeave -= this.Owner_MouseLeave;
                }
                this.owner = value;
                if (this.owner != null)
                {
                    this.owner.MouseDown += this.Owner_MouseDown;
                    this.owner.MouseMove += this.Owner_MouseMove;
                    this.owner.MouseUp += this.Owner_MouseUp;
                    this.owner.MouseLeave += this.Owner_MouseLeave;
                }
            }
        }

        private AnchorStyles EdgesAt(Point p)
        {
            var size = this.owner.ClientSize;
            var edges = AnchorStyles.None;
            if (p.X < this.GripSize) edges |= AnchorStyles.Left;
            if (p.X >= size.Width - this.GripSize) edges |= AnchorStyles.Right;
            if (p.Y < this.GripSize) edges |= AnchorStyles.Top;
            if (p.Y >= size.Height - this.GripSize) edges |= AnchorStyles.Bottom;
            return edges;
        }

        private static Cursor CursorFor(AnchorStyles edges)
        {
            switch (edges)
            {
                case AnchorStyles.Left | AnchorStyles.Top:
                case AnchorStyles.Right | AnchorStyles.Bottom:
                    return Cursors.SizeNWSE;
                case AnchorStyles.Right | AnchorStyles.Top:
                case AnchorStyles.Left | AnchorStyles.Bottom:
                    return Cursors.SizeNESW;
                case AnchorStyles.Left:
                case AnchorStyles.Right:
                    return Cursors.SizeWE;
                case AnchorStyles.Top:
                case AnchorStyles.Bottom:
                    return Cursors.SizeNS;
                default:
                    return Cursors.Default;
            }
        }

        private void Owner_MouseDown(object sender, MouseEventArgs e)
        {
            this.dragEdges = e.Button == MouseButtons.Left ? this.EdgesAt(e.Location) : AnchorStyles.None;
            this.dragBounds = this.owner.Bounds;
            this.dragStart = Control.MousePosition;
        }

        private void Owner_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.dragEdges == AnchorStyles.None)
            {
                this.owner.Cursor = CursorFor(this.EdgesAt(e.Location));
                return;
            }

            var dx = Control.MousePosition.X - this.dragStart.X;
            var dy = Control.MousePosition.Y - this.dragStart.Y;
            var b = this.dragBounds;
            var minWidth = Math.Max(this.owner.MinimumSize.Width, 2 * this.GripSize + 1);
            var minHeight = Math.Max(this.owner.MinimumSize.Height, 2 * this.GripSize + 1);
            var left = b.Left;
            var top = b.Top;
            var width = b.Width;
            var height = b.Height;
            if ((this.dragEdges & AnchorStyles.Right) != 0) width = Math.Max(minWidth, b.Width + dx);
            if ((this.dragEdges & AnchorStyles.Bottom) != 0) height = Math.Max(minHeight, b.Height + dy);
            if ((this.dragEdges & AnchorStyles.Left) != 0)
            {
                width = Math.Max(minWidth, b.Width - dx);
                left = b.Right - width;
            }
            if ((this.dragEdges & AnchorStyles.Top) != 0)
            {
                height = Math.Max(minHeight, b.Height - dy);
                top = b.Bottom - height;
            }
            this.owner.Bounds = new Rectangle(left, top, width, height);
        }

        private void Owner_MouseUp(object sender, MouseEventArgs e)
        {
            this.dragEdges = AnchorStyles.None;
        }

        private void Owner_MouseLeave(object sender, System.EventArgs e)
        {
            if (this.dragEdges == AnchorStyles.None)
            {
                this.owner.Cursor = Cursors.Default;
            }
        }
    }
}
