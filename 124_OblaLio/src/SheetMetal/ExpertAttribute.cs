using System;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// Marks a member meant for expert use.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class ExpertAttribute : Attribute
    {
    }
}
