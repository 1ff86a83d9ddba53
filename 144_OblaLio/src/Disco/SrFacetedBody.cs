using System.Collections.Generic;
using System.Numerics;

using FacetedGeometry;

namespace OblaLio.Disco
{
    /// <summary>
    /// Exposes either a nominal body or a mesh as faceted geometry; the body takes precedence when
    /// both are set.
    /// </summary>
    internal class SrFacetedBody : IFacetedBody
    {
        // Members.
        private uint id;
        private INominalBody body;
        private IMesh mesh;

        // Properties.
        public uint Id => id;
        /// <summary>
        /// Callers must not read Transform; it always throws.
        /// </summary>
        public Matrix4x4 Transform => throw new System.NotSupportedException();
        /// <summary>
        /// Returns null, not an empty sequence, when neither a body nor a mesh is present.
        /// </summary>
        public IEnumerable<IFacetedFace> Faces
        {
            get
            {
                if (body != null)
                    return SrFacetedGeometryHelper.GetFacetedFaces(body);
                else if (mesh != null)
                    return SrFacetedGeometryHelper.GetFacetedFaces(mesh);
                else
                    return null;
            }
        }
    }
}
