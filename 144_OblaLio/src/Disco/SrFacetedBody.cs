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

        // Constructors.
        public SrFacetedBody(INominalBody body)
        {
            this.body = body;
            this.id = GetBodyId(body);
        }

        public SrFacetedBody(IMesh mesh)
        {
            this.mesh = mesh;
            this.id = GetBodyId(mesh);
        }

        /// <summary>
        /// The body's id in the root part's body table, as SrFacetedGeometryHelper looks it up;
        /// zero when there is no root part or the table holds no id for it.
        /// </summary>
        static uint GetBodyId(IEvaluation eval)
        {
            uint bodyId = 0;
            OblaLio.UserInterface.IInteractionWindow window;
            IPart rootPart;
            if (!SrFacetedGeometryHelper.IsNullWindowOrRootPart(out window, out rootPart))
                SpecialResultsBodyTable.TryGetBodyId(rootPart.Definition, eval, out bodyId);
            return bodyId;
        }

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
