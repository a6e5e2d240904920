// BaseControlEx that shows a roll-over panel at its right edge while the mouse is over it.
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
            PlaceRollOverPanel();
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
