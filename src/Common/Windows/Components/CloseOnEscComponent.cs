/*
 * Closes the form set as Owner when Escape is pressed on it. Form.KeyDown sees keys typed into
 * child controls only when the form's KeyPreview is true.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Components
{
    public class CloseOnEscComponent : Component
    {
        private Form _owner;

        public CloseOnEscComponent(IContainer container)
        {
            container.Add(this);
        }

        public Form Owner
        {
            get => this._owner;
            set
            {
                this._owner = value;
                this._owner.KeyDown += this.Owner_KeyDown;
            }
        }

        private void Owner_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Marking the key handled stops further KeyDown handlers from acting on the
                // Escape.
                e.Handled = true;
                this._owner.Close();
            }
        }
    }
}
