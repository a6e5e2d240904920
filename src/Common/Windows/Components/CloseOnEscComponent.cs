// Closes its owner form when Escape is pressed (the form needs KeyPreview for keys in child controls).
using System.ComponentModel;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Components
{
    public class CloseOnEscComponent : Component
    {
        private Form owner;

        public CloseOnEscComponent(IContainer container)
        {
            container.Add(this);
        }

        public Form Owner
        {
            get => this.owner;
            set
            {
                if (this.owner != null)
                {
                    this.owner.KeyDown -= this.Owner_KeyDown;
                }
                this.owner = value;
                if (this.owner != null)
                {
                    this.owner.KeyDown += this.Owner_KeyDown;
                }
            }
        }

        private void Owner_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                this.owner.Close();
            }
        }
    }
}
