// Flow panel that sizes itself to its children and gives every child the same margin.
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Controls
{
    public class VirtualFlowLayoutPanel : FlowLayoutPanel
    {
        private Padding? childrenMargin;

        public VirtualFlowLayoutPanel()
        {
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        // Until it is set, children keep their own margins.
        public Padding ChildrenMargin
        {
            get => this.childrenMargin ?? Padding.Empty;
            set
            {
                this.childrenMargin = value;
                foreach (Control control in this.Controls)
                {
                    control.Margin = value;
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            if (this.childrenMargin.HasValue)
            {
                e.Control.Margin = this.childrenMargin.Value;
            }
            base.OnControlAdded(e);
        }
    }
}
