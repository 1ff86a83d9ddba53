using System;

namespace OblaLio
{
    /// <summary>
    /// The type of mini toolbar.
    /// </summary>
    public enum MiniToolbarType
    {
        /// <summary>
        /// Only appears when the user uses a tool that shows it.
        /// </summary>
        Tool,

        /// <summary>
        /// Appears when the user selects an object.
        /// </summary>
        Object
    }
}
