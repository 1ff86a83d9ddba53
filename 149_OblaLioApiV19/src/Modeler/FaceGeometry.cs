using System;
using OblaLio.Api.V19.Geometry;
using OblaLio.Modeler;
using Curve = OblaLio.Api.V19.Geometry.Curve;
using Surface = OblaLio.Api.V19.Geometry.Surface;

namespace OblaLio.Api.V19.Modeler
{
    /// <summary>
    /// Represents the geometry and sense of a <see cref="Face"/>.
    /// </summary>
    [Serializable]
    public struct FaceGeometry
    {
        /// <summary>
        /// The surface that defines the geometry of the face.
        /// </summary>
        public Surface Surface { get; set; }

        /// <summary>
        /// Indicates whether the face normal opposes its surface normal.
        /// </summary>
        public bool IsReversed { get; set; }

        /// <summary>
        /// Creates a new instance of the FaceGeometry structure.
        /// </summary>
        /// <param name="surface">The surface that defines the face.</param>
        /// <param name="reversed">The sense of the face.</param>
        public FaceGeometry(Surface surface, bool reversed) : this()
        {
            // The value is stored as given. A null surface is not rejected, and reversed means the
            // face normal opposes the surface normal.
            Surface = surface;
            IsReversed = reversed;
        }
    }
}
