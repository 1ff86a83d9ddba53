using System;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// This class is used to store unknown values that should be ignored and serialized as-is.
    /// This is to deal with new features, new parameter types or new parameters on existing parameter types.
    /// Given the internal nature of the names, this cannot be users facing.
    /// </summary>
    [Serializable]
    public sealed class UnknownFlexibleParameterValue : ExtensibleData, IFlexibleParameterValue
    {
        /// <summary>
        /// Creates a copy of the parameter
        /// </summary>
        public IFlexibleParameterValue Clone()
        {
            // The clone is a member-wise copy, so it keeps the extensible data held by the
            // original.
            return (UnknownFlexibleParameterValue)MemberwiseClone();
        }
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
