using System;

namespace OblaLio
{
    /// <summary>
    /// Marks a class or property that the object model does not show.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Property)]
    public sealed class HiddenAttribute : Attribute
    {
    }
}
