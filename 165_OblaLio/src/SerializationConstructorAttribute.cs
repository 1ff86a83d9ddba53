using System;

namespace OblaLio
{
    /// <summary>
    /// Marks the constructor that rebuilds a definition from its serialized data. With
    /// IgnoreVersion the constructor takes the stored data whatever version wrote it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor, Inherited = false)]
    internal sealed class SerializationConstructorAttribute : Attribute
    {
        public bool IgnoreVersion { get; set; }
    }
}
