using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Names the tool an interaction handler serves.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class InteractionHandlerAttribute : Attribute
    {
        public InteractionHandlerAttribute(Type toolType)
        {
            ToolType = toolType;
        }

        /// <summary>
        /// The type of the tool the handler serves.
        /// </summary>
        public Type ToolType { get; }
    }
}
