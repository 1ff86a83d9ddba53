using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    using SpecialResultsFoundation;

    #region Non_Common
    /// <summary>
    /// A faceted face built either from a nominal face or from selected facets of a connected mesh.
    /// Its facets are computed once, in the constructor.
    /// </summary>
    internal class SrFacetedFace : ISrFacetedFace, IDisposable
    {
        #region Fields

        private ISrFacetedBody parent;

        private IEvaluation face;                   // Represents actual face geomtry that is self contained (i.e., no references back to Part Hierarchy maintained by Oblalio)

        private uint? overrideId = null;            // Overrides the face id if set, used for meshes and points that do not have ids.

        private uint? id = null;                    // Cached after lookup.

        private IEnumerable<SrFacetData> facets;    // Cached after lookup.
        #endregion Fields

        #region Constructors
        public SrFacetedFace(ISrFacetedBody parent, INominalFace face, FaceInfo fi, Matrix transform)
        {
            this.parent = parent;
            this.face = face;

            // Facets are computed here, once, so later reads of Facets do no geometry work.
            this.facets = SrFacetedGeometryHelper.GetFaceFacets(fi, transform);
        }

        /// <summary>
        /// A mesh-built face has no face geometry, so Face stays null and Id always returns
        /// overrideId.
        /// </summary>
        public SrFacetedFace(ISrFacetedBody parent, ConnectedMesh cm, int[] facetIndices, Matrix transform, uint overrideId)
        {
            this.parent = parent;
            this.overrideId = overrideId;

            this.facets = SrFacetedGeometryHelper.GetMeshFacets(cm, facetIndices, transform);
        }
        #endregion Constructors

        #region Properties
        public ISrFacetedBody Parent { get { return parent; } }

        public IEvaluation Face
        {
            get { return face; }
        }

        public uint Id
        {
            get
            {
                // Id override used by loose vertices that have no result type id.
                if (overrideId.HasValue)
                    return overrideId.Value;

                // Only a successful lookup is cached. A failed lookup returns 0 and is tried again
                // on the next read.
                if (id.HasValue)
                    return id.Value;

                var nominalFace = face as INominalFace;

                // Loose meshes do not have ids.
                if (null == nominalFace)
                    return 0;

                uint faceId;

                // The lookup goes through the document's root part definition. nominalFace is
                // non-null here, so face and its Context are dereferenced.
                if (!SpecialResultsFaceTable.TryGetFaceId(ApolloHelper.GetDocRootPart(face.Context.Document).Definition, nominalFace, out faceId))
                    return 0;

                id = faceId;

                if (!id.HasValue)
                    return 0;
                return id.Value;
            }
        }

        public IEnumerable<SrFacetData> Facets { get { return facets; } }

        #endregion

        #region Misc
        /// <summary>
        /// Clean-up before going away.
        /// </summary>
        public void Dispose()
        {
            // Do not want to deref this ptr because we don't own it.
            parent = null;
            facets = null;
        }
        #endregion Misc
    }
    #endregion Non_Common
}
