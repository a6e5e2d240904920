/*
 * A designer component that joins its container; SetTranslatable takes a control and a state.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Components
{
    public class NonTranslableControlsComponent : Component
    {
        public NonTranslableControlsComponent(IContainer container)
        {
            container.Add(this);
        }

        public void SetTranslatable(Control control, TranslatableState state)
        {
        }
    }
}
