using System;
using System.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Subclasses decide whether a fallback style exists. Callers must check the result before
    /// using the out value.
    /// </summary>
    [Serializable]
    [XmlType]
    public abstract class LineStyleId
    {
        /// <summary>
        /// Returns true if there is a fallback. False if the current <see cref="LineStyleId"/> does not support fallback options
        /// </summary>
        /// <param name="fallback">The fallback that will be provided.</param>
        public abstract bool TryGetFallbackLineStyleId(out LineStyleId fallback);
    }
}
