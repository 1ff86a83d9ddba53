using System;

namespace OblaLio.Api.V23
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
