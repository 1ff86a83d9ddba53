using System;
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// An attribute type, used to associate a particular type (which would normally be in the Primitives namespace) with
    /// a named <see cref="ComponentResourceKey" />.
    /// </summary>
    public class AssociatedValueAttribute : Attribute
    {
        readonly Type _valueType;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssociatedValueAttribute"/> class.
        /// </summary>
        /// <param name="valueType">The type associated with the <see cref="ComponentResourceKey"/>.</param>
        public AssociatedValueAttribute(Type valueType)
        {
            // No check is made here; a null type would later be used as a dictionary key and throw
            // in AssociatedTypes.
            _valueType = valueType;
        }

        /// <summary>
        /// Gets the type associated with the <see cref="ComponentResourceKey"/> defined by a class.
        /// </summary>
        public Type ValueType { get { return _valueType; } }
    }
}
