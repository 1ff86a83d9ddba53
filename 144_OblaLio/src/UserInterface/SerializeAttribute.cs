using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks a property of a tool proxy as part of the state the proxy stores in its definition
    /// (the size control proxy's Action).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class SerializeAttribute : Attribute
    {
    }
}
