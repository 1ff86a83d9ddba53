using System;

namespace OblaLio
{
    /// <summary>
    /// Marks a member that code outside the managed build (the C++/CLI glue) depends on, so it is
    /// neither renamed nor removed.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = false)]
    public sealed class ClrDependencyAttribute : Attribute
    {
    }
}
