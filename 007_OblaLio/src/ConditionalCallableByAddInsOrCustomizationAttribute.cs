using System;

namespace OblaLio
{
    /// <summary>
    /// Marks a member that add-ins or customizations may call, under conditions, although the program's
    /// own code need not.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor, Inherited = false)]
    internal sealed class ConditionalCallableByAddInsOrCustomizationAttribute : Attribute
    {
    }
}
