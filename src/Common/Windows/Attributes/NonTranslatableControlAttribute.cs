using System;

namespace IXRIRIX.Common.Windows.Attributes
{
    /// <summary>Marks a control whose texts are data, not words to translate.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NonTranslatableControlAttribute : Attribute
    {
    }
}
