// Base of the fragments: a BaseControlEx that can be told it was detached from its view.
namespace IXRIRIX.Presentation.Windows.Controls
{
    public class BaseControl : BaseControlEx
    {
        /// <summary>
        /// Called when the control is detached from its data or view; subclasses drop their
        /// subscriptions here. Nothing by default.
        /// </summary>
        public virtual void Detached()
        {
        }
    }
}
