using System;

namespace OblaLio.AddInLibrary.Constraints
{
    /// <summary>
    /// Marks a class whose implementations are limited to the program's own: add-ins use the
    /// class as it is and do not supply their own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
    public sealed class LimitImplementationsAttribute : Attribute
    {
    }
}
