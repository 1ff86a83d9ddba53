using System;
using OblaLio.Api.V23.Extensibility;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Flat Gusset
    /// </summary>
    [Serializable]
    public class FlatGusset : RegularGusset
    {
        /// <summary>
        /// Make Gusset
        /// </summary>
        /// <param name="width">Width</param>
        /// <param name="depth">Depth</param>
        public FlatGusset(double width, double depth) : base(width, depth)
        {

        }
    }
}
