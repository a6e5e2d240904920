// Records per control whether its text is translated (there is no catalogue; see DESIGN.md).
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Components
{
    public class NonTranslableControlsComponent : Component
    {
        private readonly Dictionary<Control, TranslatableState> states = new Dictionary<Control, TranslatableState>();

        public NonTranslableControlsComponent(IContainer container)
        {
            container.Add(this);
        }

        public void SetTranslatable(Control control, TranslatableState state)
        {
            this.states[control] = state;
        }
    }
}
