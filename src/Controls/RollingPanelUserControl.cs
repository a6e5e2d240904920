using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIX.Presentation.Windows.Controls
{
    public class RollingPanelUserControl : BaseControlEx
    {
        /// <summary>
        /// A child panel (hidden in the designer) shown at the right edge, full height, while the
        /// mouse is over the control. It keeps its own width, which may follow its content.
        /// </summary>
        public Control RollOverPanel { get; set; }

        protected override void OnActuallyMouseEnter()
        {
            base.OnActuallyMouseEnter();
            if (RollOverPanel == null)
                return;
            RollOverPanel.Visible = true;
            RollOverPanel.BringToFront();
            PlaceRollOverPanel();
        }

        protected override void OnActuallyMouseLeave()
        {
            base.OnActuallyMouseLeave();
            if (RollOverPanel != null)
                RollOverPanel.Visible = false;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // Anchoring would move the panel back to its designer place; it is put right after.
            base.OnLayout(e);
            FitStretchedChildren();
            PlaceRollOverPanel();
        }

        /// <summary>
        /// Mono grows an AutoSize child anchored left and right to its preferred width and keeps
        /// that overhang on every resize, so its right-hand columns (e.g. a timeline item's time)
        /// end up out of view; such a child is kept within the control's width instead.
        /// </summary>
        private void FitStretchedChildren()
        {
            foreach (Control child in Controls)
            {
                var stretched = (child.Anchor & (AnchorStyles.Left | AnchorStyles.Right)) == (AnchorStyles.Left | AnchorStyles.Right);
                if (child != RollOverPanel && child.AutoSize && stretched && child.Right > ClientSize.Width)
                    child.Width = System.Math.Max(0, ClientSize.Width - child.Left);
            }
        }

        private void PlaceRollOverPanel()
        {
            if (RollOverPanel == null || !RollOverPanel.Visible)
                return;
            var bounds = new Rectangle(Width - RollOverPanel.Width, 0, RollOverPanel.Width, Height);
            if (RollOverPanel.Bounds != bounds)
                RollOverPanel.Bounds = bounds;
        }
    }
}
