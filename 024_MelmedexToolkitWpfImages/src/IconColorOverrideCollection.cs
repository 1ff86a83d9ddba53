using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melmedex.Toolkit.Wpf.Images
{
    /// <summary>
    /// Defines a <see cref="Dictionary{Object, IconColorOverride}"/> used to override the icon colors.
    /// </summary>
    [Serializable]
    public class IconColorOverrideCollection : Dictionary<object, IconColorOverride>
    {
        /// <inheritdoc />
        protected IconColorOverrideCollection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IconColorOverrideCollection"/> class.
        /// </summary>
        public IconColorOverrideCollection()
        {
        }
    }
}
