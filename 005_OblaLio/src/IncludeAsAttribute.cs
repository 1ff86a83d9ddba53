using System;

namespace OblaLio
{
    /// <summary>
    /// Marks a class with the interface it is included as and the stable name it is known by.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class IncludeAsAttribute : Attribute
    {
        public IncludeAsAttribute(Type includedType, string name)
        {
            IncludedType = includedType;
            Name = name;
        }

        public Type IncludedType { get; }

        public string Name { get; }
    }
}
