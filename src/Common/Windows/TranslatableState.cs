/*
 * An enum with a single member, NonTranslatable.
 */
namespace IXRIRIX.Common.Windows
{
    public enum TranslatableState
    {
        NonTranslatable
    }
}
