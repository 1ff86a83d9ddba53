using System;

namespace OblaLio
{
    /// <summary>
    /// Marks an occurrence class as the one made for evaluations of the Original type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DefaultOccurrenceAttribute : Attribute
    {
        /// <summary>
        /// The evaluation type whose occurrences this class stands for.
        /// </summary>
        public Type Original { get; set; }
    }
}
