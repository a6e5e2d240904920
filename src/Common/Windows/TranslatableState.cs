// Whether a control's text goes through translation.
namespace IXRIRIX.Common.Windows
{
    public enum TranslatableState
    {
        Translatable,
        NonTranslatable
    }
}
