using System;

namespace OblaLio.Internal.Scripting.Attributes
{
    /// <summary>
    /// Marks a scripting command method (as the V17 scripting's commands carry it): whether it only
    /// queries the design, and the order in which objects of the given types are taken when a
    /// selection holds several kinds. It changes nothing at run time by itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    public sealed class CommandAttribute : Attribute
    {
        /// <summary>
        /// specialObjectOrder: the object types in the order the command takes them; none given
        /// leaves the selection's order.
        /// </summary>
        public CommandAttribute(params Type[] specialObjectOrder)
        {
            SpecialObjectOrder = specialObjectOrder ?? new Type[0];
        }

        /// <summary>
        /// Whether the command only reads the design (it changes nothing).
        /// </summary>
        public bool IsQuery { get; set; }

        /// <summary>
        /// The object types in the order the command takes them.
        /// </summary>
        public Type[] SpecialObjectOrder { get; private set; }
    }
}
