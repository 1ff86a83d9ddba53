namespace Melmedex.Toolkit.Common.Extensions
{
    using System;

    /// <summary>
    /// Marks an enum member with the data associated with it (a resource key).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AssociatedDataAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:AssociatedDataAttribute"/> class.
        /// </summary>
        /// <param name="data">The associated data.</param>
        public AssociatedDataAttribute(object data)
        {
            this.Data = data;
        }

        /// <summary>
        /// Gets the associated data.
        /// </summary>
        public object Data { get; }
    }
}
