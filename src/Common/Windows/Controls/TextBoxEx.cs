/*
 * A TextBox subclass that adds no members of its own.
 */
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Controls
{
    public class TextBoxEx : TextBox
    {
    }
}
