namespace IXRIRIX.Common.Windows
{
    public enum ScrollbarMode
    {
        /// <summary>No scrollbar is shown; the mouse wheel still scrolls.</summary>
        Hidden,

        /// <summary>The scrollbar is shown while the content is taller than the view.</summary>
        Auto,
    }
}
