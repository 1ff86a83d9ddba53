using System;

namespace OblaLio
{
    /// <summary>
    /// Names the type of target a structure tree node class is meant for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class TargetInfoAttribute : Attribute
    {
        public TargetInfoAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }
}
