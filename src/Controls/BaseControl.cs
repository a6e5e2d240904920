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
