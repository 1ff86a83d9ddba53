using System;

namespace OblaLio
{
    /// <summary>
    /// Marks an evaluation class whose definition is intrinsic to its parent: the definition is
    /// made with the parent (a body's faces with the body), not by a command of its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class IntrinsicDefinitionAttribute : Attribute
    {
    }
}
