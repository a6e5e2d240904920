using System;

namespace IXRIRIX.Common.Branding
{
    /// <summary>Marks a property or a method parameter that takes the brand's value for Key.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public class BrandableAttribute : Attribute
    {
        public BrandableAttribute(string key)
        {
            this.Key = key;
        }

        public string Key { get; }

        /// <summary>Brandable properties are set in ascending Ordinal.</summary>
        public int Ordinal { get; set; }
    }

    /// <summary>Sets the class's own property PropertyName to the brand's value for Key.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BrandablePropertyAttribute : Attribute
    {
        public BrandablePropertyAttribute(string propertyName, string key)
        {
            this.PropertyName = propertyName;
            this.Key = key;
        }

        public string PropertyName { get; }

        public string Key { get; }
    }

    /// <summary>Sets PropertyName of each named field's object to the brand's value for Key.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BrandableFieldAttribute : Attribute
    {
        public BrandableFieldAttribute(string propertyName, string key, params string[] fieldNames)
        {
            this.PropertyName = propertyName;
            this.Key = key;
            this.FieldNames = fieldNames;
        }

        public string PropertyName { get; }

        public string Key { get; }

        public string[] FieldNames { get; }
    }

    /// <summary>A method called with the brand's values for its [Brandable] parameters.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class BrandableMethodAttribute : Attribute
    {
    }
}
