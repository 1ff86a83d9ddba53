using System;

namespace OblaLio
{
    /// <summary>
    /// Whether the object model shows a property before the user chooses.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DefaultVisibilityAttribute : Attribute
    {
        public DefaultVisibilityAttribute(bool visible)
        {
            Visible = visible;
        }

        public bool Visible { get; }
    }
}
