using System;

namespace OblaLio
{
    /// <summary>
    /// Names the type of evaluation a structure tree node class shows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class NodeHelperTypeAttribute : Attribute
    {
        public NodeHelperTypeAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }
}
