/*
 * A flow panel that sizes itself to its children and can force one margin onto all of them, both
 * the children it already holds and any added later.
 */
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Controls
{
    public class VirtualFlowLayoutPanel : FlowLayoutPanel
    {
        private Padding? _childrenMargin;

        public VirtualFlowLayoutPanel()
        {
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        // Until it is set, children keep their own margins.
        public Padding ChildrenMargin
        {
            // Reads Padding.Empty while unset, even though the children then keep their own
            // margins.
            get => this._childrenMargin ?? Padding.Empty;
            set
            {
                this._childrenMargin = value;
                foreach (Control control in this.Controls)
                {
                    control.Margin = value;
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            if (this._childrenMargin.HasValue)
            {
                // Applied before the base call, so ControlAdded handlers already see the forced
                // margin.
                e.Control.Margin = this._childrenMargin.Value;
            }
            base.OnControlAdded(e);
        }
    }
}
