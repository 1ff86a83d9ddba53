using System;

namespace OblaLio.Scripting.Attributes
{
    /// <summary>
    /// Marks a scripting method that an interaction records (as the V17 scripting's commands carry
    /// it): the group it is listed under and the name shown for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    public sealed class InteractionAttribute : Attribute
    {
        /// <summary>
        /// The group the method is listed under (e.g. "GeometryCommands").
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// The name shown for the method (e.g. "Extrude").
        /// </summary>
        public string FriendlyName { get; set; }
    }
}
