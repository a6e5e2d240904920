namespace IXRIRIX.Common.Windows
{
    public enum TranslatableState
    {
        Translatable,
        NonTranslatable
    }
}
