using System;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19
{
    /// <summary>
    ///     Represents the state of a control.
    /// </summary>
    [Serializable]
    public abstract class ControlState
    {
        /// <summary>
        ///     Initializes a new instance.
        /// </summary>
        protected ControlState() { }
    }
}
