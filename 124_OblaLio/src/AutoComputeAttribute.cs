using System;

namespace OblaLio
{
    /// <summary>
    /// Marks a property whose value the evaluation computes itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AutoComputeAttribute : Attribute
    {
    }
}
