// Namespaces that first-commit files import and that hold no type of their own yet.
namespace IXRIRIX.Common.Text
{
}

namespace IXRIRIX.Common.Diagnostics
{
}

namespace IXRIRIX.Common.Windows.Controls.Primitives
{
}

namespace IXRIRIX.Common.Windows.Styles
{
}

namespace IXRIRIX.Presentation.Fragments.Configuration
{
}

namespace IXRIRIX.Presentation.Utils
{
}
