using System;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Annotations;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Simple type-value pair; Type is fixed at construction while Value can be reassigned.
    /// </summary>
    [Serializable]
    public class SurfaceFinishParameter
    {
        public SurfaceFinishParameterType Type { get; private set; }
        /// <summary>
        /// Setting Value changes only this object, not the finish it was read from.
        /// </summary>
        public string Value { get; set; }

        internal SurfaceFinishParameter(SurfaceFinishParameterType type, string value)
        {
            Type = type;
            Value = value;
        }
    }
}
