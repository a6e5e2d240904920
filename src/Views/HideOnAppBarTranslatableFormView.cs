using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IXRIRIX.Common.Presentation;

namespace IXRIRIX.Presentation.Windows.Views
{
    /// <summary>The base of the program's windows: a form that lists the fragments a presenter binds.</summary>
    public class HideOnAppBarTranslatableFormView : Form
    {
        public virtual IEnumerable<IFragment> Fragments => Enumerable.Empty<IFragment>();
    }
}
