using System.Linq;

namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// These types provide the method of calculating contributions from the light to
        /// any given vertex.
        /// </summary>
        public enum LightType
        {
            /// <summary>
            /// Numbering starts at 1, so a zero value is not a valid type.
            /// </summary>
            Point = 1,              // Simple point light that radiates in all directions.
            Spot = 2,               // Spot light, much like a flash light, so only light within a
                                    // cone is radiated.
            Directional = 3         // Directional light where (position, range) are ignored.
        };
    }
}
