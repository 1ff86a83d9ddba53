using System;
using System.Collections.Generic;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// An attribute type, used to associate a <see cref="ComponentResourceKey"/> with one or more <see cref="Type"/>s of WPF control.
    /// </summary>
    public class AssociatedControlsAttribute : Attribute
    {
        private readonly Type[] _controlTypes;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssociatedControlsAttribute"/> class.
        /// </summary>
        /// <param name="controlTypes">The type of the controls associated with the <see cref="ComponentResourceKey"/>.</param>
        public AssociatedControlsAttribute(params Type[] controlTypes)
        {
            // A params array is never null when the attribute is written with arguments; with none
            // given, the key is linked to no control.
            _controlTypes = controlTypes;
        }

        /// <summary>
        /// Gets the type of the controls associated with the <see cref="ComponentResourceKey"/>.
        /// </summary>
        public IEnumerable<Type> ControlTypes { get { return _controlTypes; } }
    }
}
