// TextBox used where the designer names TextBoxEx; nothing is added.
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Controls
{
    public class TextBoxEx : TextBox
    {
    }
}
