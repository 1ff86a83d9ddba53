using System;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Round Gusset
    /// </summary>
    [Serializable]
    public class RoundGusset : RegularGusset
    {
        /// <summary>
        /// Make Gusset
        /// </summary>
        /// <param name="depth">Depth</param>
        /// <param name="width">Width</param>
        public RoundGusset(double width, double depth) : base(width, depth)
        {

        }
    }
}
