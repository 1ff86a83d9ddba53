using System;

namespace Melmedex.HistoryTracking
{
    /// <summary>
    /// Marks a type of the history tracking whose public members are the program's own, not part of the
    /// API that scripts and add-ins are given (the feature track manager).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    public sealed class ProtectedAPIAttribute : Attribute
    {
    }
}
