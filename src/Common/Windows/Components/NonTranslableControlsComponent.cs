using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Components
{
    public class NonTranslableControlsComponent : Component
    {
        private readonly Dictionary<Control, TranslatableState> _states = new Dictionary<Control, TranslatableState>();

        public NonTranslableControlsComponent(IContainer container)
        {
            container.Add(this);
        }

        public void SetTranslatable(Control control, TranslatableState state)
        {
            this._states[control] = state;
        }
    }
}
