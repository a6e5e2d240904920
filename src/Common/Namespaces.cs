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
