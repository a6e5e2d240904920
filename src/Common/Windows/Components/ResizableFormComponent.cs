/*
 * A designer component that joins its container and holds a grip size and an owner form.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Components
{
    public class ResizableFormComponent : Component
    {
        public ResizableFormComponent(IContainer container)
        {
            container.Add(this);
        }

        public int GripSize { get; set; }

        public Form Owner { get; set; }
    }
}
