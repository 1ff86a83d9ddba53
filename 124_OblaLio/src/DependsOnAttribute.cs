using System;

namespace OblaLio
{
    /// <summary>
    /// Names the property path whose changes are also changes of the marked property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class DependsOnAttribute : Attribute
    {
        public DependsOnAttribute(string propertyPath)
        {
            PropertyPath = propertyPath;
        }

        public string PropertyPath { get; }
    }
}
