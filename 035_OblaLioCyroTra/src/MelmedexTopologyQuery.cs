using System.Collections.Generic;

using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.SupplementalDataProcessing;

using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRepTypes;
using Melmedex.Common.Interop.DSPartMgrTypes;
using WelsaFen.ReferenceManager;
using WelsaFen.ReferenceManager.COM;
using WelsaFen.Engine.COM;

using ModelingMelmedexTopologyQuery = OblaLio.CyroTra.MelmedexTopologyQuery;

namespace OblaLio.CyroTra
{
    /// <summary>
    /// Class used by the ModelingAPI to query information about topology references.
    /// </summary>
    public class MelmedexTopologyQuery : IMelmedexTopologyQuery
    {
        /// <summary>
        /// Construct an instance with the specified model managers.
        /// </summary>
        /// <param name="topologyQuery"></param>
        /// <param name="modelManagerQuery"></param>
        public MelmedexTopologyQuery(OblaLio.ElroNia.IMelmedexTopologyQuery topologyQuery, ICyroTraQuery modelManagerQuery )
        {
            _topologyQuery = topologyQuery;
            _modelManagerQuery = modelManagerQuery;

            // The direct cast requires the concrete modeling implementation and throws
            // InvalidCastException for any other IMelmedexTopologyQuery; the raw COM query is cached
            // here for every later call.
            ModelingMelmedexTopologyQuery topologyQueryImpl = (ModelingMelmedexTopologyQuery)topologyQuery;
            _topologyQueryCOM = topologyQueryImpl.RawTopologyQuery;
        }

        #region IMelmedexTopologyQuery Members

        /// <summary>
        /// Get the reference ID for the specified IMelmedexTopologyReference object.  This is a unique integer ID for the component.
        /// </summary>
        /// <param name="topologyReference">
        ///  The IMelmedexTopologyReference object for which to find the ID.
        /// </param>
        /// <returns>
        /// The ID of the IMelmedexTopologyReference object.
        /// </returns>
        public uint GetReferenceId(IMelmedexTopologyReference topologyReference)
        {
            var topologyRefImpl = topologyReference as MelmedexTopologyReference;
            // Zero is returned as the "no ID" value both for foreign implementations and for
            // references without a COM object.
            if (topologyRefImpl == null)
                return 0;

            IMelvirenModelerReferenceCOM rawTopologyReference = topologyRefImpl.TopologyReferenceCOM;
            if (rawTopologyReference == null)
            {
                return 0;
            }

            // The COM result is cast to uint, so a negative value would wrap around instead of
            // failing.
            return (uint)_topologyQueryCOM.GetReferenceId(rawTopologyReference);
        }

        /// <summary>
        /// Get the part ID for the specified IMelmedexTopologyReference object.  This is
        /// a unique integer ID that identifies the part color in the native client.
        /// </summary>
        /// <param name="topologyReference">
        ///  The IMelmedexTopologyReference object for which to find the ID.
        /// </param>
        /// <returns>
        /// The ID of the part that owns the IMelmedexTopologyReference object.
        /// </returns>
        public uint GetPartId(IMelmedexTopologyReference topologyReference)
        {
            var topologyRefImpl = topologyReference as MelmedexTopologyReference;
            if (topologyRefImpl == null)
                return 0;

            IMelvirenModelerReferenceCOM rawTopologyReference = topologyRefImpl.TopologyReferenceCOM;
            if (rawTopologyReference == null)
            {
                return 0;
            }

            return (uint)_topologyQueryCOM.GetPartId(rawTopologyReference);
        }

        /// <summary>
        /// Get the eTopologyType of the specified IMelmedexTopologyReference object.
        /// </summary>
        /// <param name="topologyReference">
        ///  The IMelmedexTopologyReference object for which to find the eTopologyType.
        /// </param>
        /// <returns>
        /// The eTopologyID of the IMelmedexTopologyReference object.
        /// </returns>
        public eTopologyType GetTopologyType(IMelmedexTopologyReference topologyReference)
        {
            var topologyRefImpl = topologyReference as MelmedexTopologyReference;
            if (topologyRefImpl == null) return eTopologyType.TopoNone;

            IMelvirenModelerReferenceCOM rawTopologyReference = topologyRefImpl.TopologyReferenceCOM;
            if (rawTopologyReference == null) return eTopologyType.TopoNone;
            
            // Only face, edge, vertex and body map across; every other COM topology type reports
            // NULL_TOPOLOGY.
            switch (_topologyQueryCOM.GetAnsTopologyType(rawTopologyReference))
            {
                case melvirenTopologyType.TOPO_TYPE_FACE:
                    return eTopologyType.TopoFace;
                case melvirenTopologyType.TOPO_TYPE_EDGE:
                    return eTopologyType.TopoEdge;
                case melvirenTopologyType.TOPO_TYPE_VERTEX:
                    return eTopologyType.TopoVertex;
                case melvirenTopologyType.TOPO_TYPE_BODY:
                    return eTopologyType.TopoBody;
                default:
                    return eTopologyType.TopoNone;
            }
        }

        /// <summary>
        /// Get the eGeomertyType of the specified IMelmedexTopologyReference object.
        /// </summary>
        /// <param name="topologyReference">
        ///  The IMelmedexTopologyReference object for which to find the eGeomertyType.
        /// </param>
        /// <returns>
        /// The eGeomertyType of the IMelmedexTopologyReference object.
        /// </returns>
        public eGeomertyType GetGeometryType(IMelmedexTopologyReference topologyReference)
        {
            var topologyRefImpl = topologyReference as MelmedexTopologyReference;
            if (topologyRefImpl == null) return eGeomertyType.GeomNone;

            IMelvirenModelerReferenceCOM rawTopologyReference = topologyRefImpl.TopologyReferenceCOM;
            if (rawTopologyReference == null) return eGeomertyType.GeomNone;

            // The returned value is a flag set. The checks run in a fixed order and the first flag
            // found wins, so reordering them changes the result for values that have several flags
            // set.
            eAnsABrTopoType topoType = _topologyQueryCOM.GetTopologyType(rawTopologyReference);

            // Each test requires all bits of the mask, so a mask made of several bits only matches
            // when every one of those bits is set.
            if ((topoType & eAnsABrTopoType.kAnsABrSphere) == eAnsABrTopoType.kAnsABrSphere)
                return eGeomertyType.GeomFaceSphere;
            else if ((topoType & eAnsABrTopoType.kAnsABrTorus) == eAnsABrTopoType.kAnsABrTorus)
                return eGeomertyType.GeomFaceTorus;
            else if ((topoType & eAnsABrTopoType.GEOM_REVOLVE_1) == eAnsABrTopoType.GEOM_REVOLVE_1)
                return eGeomertyType.REVOLVE_GEOMETRY;
            else if ((topoType & eAnsABrTopoType.kAnsABrNurbSurf) == eAnsABrTopoType.kAnsABrNurbSurf)
                return eGeomertyType.GeomFaceNurbSurf;
            else if ((topoType & eAnsABrTopoType.GEOM_CURVE_COMPOSITE_1) == eAnsABrTopoType.GEOM_CURVE_COMPOSITE_1)
                return eGeomertyType.COMPOSITE_GEOMETRY;
            else if ((topoType & eAnsABrTopoType.GEOM_SPLIT_1) == eAnsABrTopoType.GEOM_SPLIT_1)
                return eGeomertyType.SPLIT_GEOMETRY;
            else if ((topoType & eAnsABrTopoType.GEOM_REFLECT_1) == eAnsABrTopoType.GEOM_REFLECT_1)
                return eGeomertyType.REFLECT_GEOMETRY;
            else if ((topoType & eAnsABrTopoType.GEOM_ISO_PARAMETRIC_1) == eAnsABrTopoType.GEOM_ISO_PARAMETRIC_1)
                return eGeomertyType.ISO_PARAMETRIC_GEOMETRY;
            else if ((topoType & eAnsABrTopoType.kAnsABrNurbCurve) == eAnsABrTopoType.kAnsABrNurbCurve)
                return eGeomertyType.GeomEdgeNurbCurve;
            else if ((topoType & eAnsABrTopoType.kAnsABrCircle) == eAnsABrTopoType.kAnsABrCircle)
                return eGeomertyType.GeomEdgeCircle;
            else if ((topoType & eAnsABrTopoType.kAnsABrLine) == eAnsABrTopoType.kAnsABrLine)
                return eGeomertyType.GeomEdgeLine;
            else if ((topoType & eAnsABrTopoType.kAnsABrEllipse) == eAnsABrTopoType.kAnsABrEllipse)
                return eGeomertyType.GeomEdgeEllipse;
            else if ((topoType & eAnsABrTopoType.GEOM_EPHEMERAL_SKIN) == eAnsABrTopoType.GEOM_EPHEMERAL_SKIN)
                return eGeomertyType.EPHEMERAL_SKIN;
            else if ((topoType & eAnsABrTopoType.GEOM_EPHEMERAL_SWEPT) == eAnsABrTopoType.GEOM_EPHEMERAL_SWEPT)
                return eGeomertyType.EPHEMERAL_SWEPT;
            else if ((topoType & eAnsABrTopoType.GEOM_EPHEMERAL_LOFT) == eAnsABrTopoType.GEOM_EPHEMERAL_LOFT)
                return eGeomertyType.EPHEMERAL_LOFT;
            else if ((topoType & eAnsABrTopoType.GEOM_EPHEMERAL_SURFACE) == eAnsABrTopoType.GEOM_EPHEMERAL_SURFACE)
                return eGeomertyType.EPHEMERAL_SURFACE;
            else if ((topoType & eAnsABrTopoType.GEOM_EPHEMERAL_INTERSECTONS) == eAnsABrTopoType.GEOM_EPHEMERAL_INTERSECTONS)
                return eGeomertyType.EPHEMERAL_INTERSECTONS;
            else if ((topoType & eAnsABrTopoType.GEOM_EPHEMERAL_CONTACT_RGN) == eAnsABrTopoType.GEOM_EPHEMERAL_CONTACT_RGN)
                return eGeomertyType.EPHEMERAL_CONTACT_RGN;
            else if ((topoType & eAnsABrTopoType.GEOM_EVALUATE_LATER) == eAnsABrTopoType.GEOM_EVALUATE_LATER)
                return eGeomertyType.EVALUATE_LATER;

            // Reached when none of the listed geometry flags is present.
            return eGeomertyType.GeomNone;
        }

        /// <summary>
        /// Get list of parent body references for the specified IMelmedexTopologyReference.  The only supported
        /// topology type is EDGE_TOPOLOGY and every entry returned will be of BODY_TOPOLOGY.
        /// </summary>
        /// <param name="entity">
        /// The IMelmedexTopologyReference for whcih to get the parent body references.
        /// </param>
        /// <returns>
        /// An ICollection of IMelmedexTopologyReferences that are of BODY_TOPOLOGY
        /// </returns>
        public ICollection<IMelmedexTopologyReference> GetOwnerBodies(IMelmedexTopologyReference entity)
        {
            var topologyRefImpl = entity as MelmedexTopologyReference;
            // Returns null rather than an empty collection for references this class cannot
            // unwrap; callers must check for null.
            if (topologyRefImpl == null) return null;

            return ConvertModelerReferenceCollToTopologyReferenceCollection(_topologyQueryCOM.GetParentBodyReferences(topologyRefImpl.TopologyReferenceCOM));
        }

        /// <summary>
        /// Determine if an IMelmedexTopologyReference is still alive - do not, under any circumstance, modify the model while this is being used!
        /// </summary>
        /// <param name="topologyReference">
        /// The IMelmedexTopologyReference to be considered.
        /// </param>
        /// <returns>
        /// True if the IMelmedexTopologyReference is still alive, false otherwise.
        /// </returns>
        public bool IsTopologyReferenceAlive(IMelmedexTopologyReference topologyReference)
        {
            var topologyRefImpl = topologyReference as MelmedexTopologyReference;
            if (topologyRefImpl == null) return false;

            // Foreign implementations count as not alive; the COM reference itself is passed on
            // even when it is null.
            return _topologyQueryCOM.IsReferenceAlive(topologyRefImpl.TopologyReferenceCOM);
        }

        /// <summary>
        /// Get all of the PMAttributes that are associated with this topology reference.
        /// </summary>
        /// <param name="topologyReference">
        /// The topology reference for which to get the attributes.
        /// </param>
        /// <returns>
        /// A collection of IMelmedexAttributes objects.
        /// </returns>
        public ICollection<IMelmedexAttributeReference> GetAttributes(IMelmedexTopologyReference topologyReference)
        {
            var topologyRefImpl = topologyReference as MelmedexTopologyReference;
            if (topologyRefImpl == null) return null;
            IMelvirenModelerReferenceCollCOM refReferenceCollection = _topologyQueryCOM.GetAttributes(topologyRefImpl.TopologyReferenceCOM);
            return ConvertModelerReferenceCollToAttributeReferenceCollection(refReferenceCollection);
        }

        /// <summary>
        /// Get all of the PMAttributes that are associated with this topology reference.
        /// </summary>
        /// <param name="topologyReference">
        /// The topology reference for which to get the attributes.
        /// </param>
        /// <param name="type">
        /// The attribute type to be fetched
        /// </param>
        /// <returns>
        /// A collection of IMelmedexAttributes objects.
        /// </returns>
        public ICollection<IMelmedexAttributeReference> GetAttributesByType(IMelmedexTopologyReference topologyReference, ePMAttributeType type)
        {
            var topologyRefImpl = topologyReference as MelmedexTopologyReference;
            if (topologyRefImpl == null) return null;
            IMelvirenModelerReferenceCollCOM refReferenceCollection = _topologyQueryCOM.GetAttributesByType(topologyRefImpl.TopologyReferenceCOM, type);
            return ConvertModelerReferenceCollToAttributeReferenceCollection(refReferenceCollection);
        }

        /// <summary>
        /// Get all of the PMNamedSelections that this topology reference belongs to.
        /// </summary>
        /// <param name="topologyReference">
        /// The topology reference for which to get the named selections.
        /// </param>
        /// <returns>
        /// An IEnumerable of string objects that are the names of the named selections.
        /// </returns>
        public IEnumerable<string> GetNamedSelectionNames(IMelmedexTopologyReference topologyReference)
        {
            // A null COM reference is still passed to the query when the argument is not the
            // concrete type; the result then depends on the COM side.
            IMelvirenModelerReferenceCOM topoRef = null;
            var topologyRefImpl = topologyReference as MelmedexTopologyReference;
            if (topologyRefImpl != null)
            {
                topoRef = topologyRefImpl.TopologyReferenceCOM;
            }

            // The lines below read the COM collection's Count without checking the collection for
            // null.
            IAnsBSTRColl bstrColl = _topologyQueryCOM.GetNamedSelectionNames(topoRef);
            var numBSTR = bstrColl.Count;

            // The COM string collection is indexed from 1, so the loop runs from 1 through Count
            // inclusive. For example, a count of 3 reads indexes 1, 2 and 3.
            for(uint k = 1; k <= numBSTR; k++)
            {
                // This is an iterator, so the COM call runs only when the caller starts
                // enumerating, not when this method is called.
                yield return bstrColl[k];
            }
        }

        /// <summary>
        /// Get the edges of the vertex
        /// </summary>
        /// <param name="vertexTopoRef">
        /// The vertex to which the edges belong to
        /// </param>
        /// <returns>
        /// The edges of the vertex
        /// </returns>
        public ICollection<IMelmedexTopologyReference> GetVertexEdges(IMelmedexTopologyReference vertexTopoRef)
        {
            var topologyRefImpl = vertexTopoRef as MelmedexTopologyReference;
            if (topologyRefImpl == null) return null;

            return ConvertModelerReferenceCollToTopologyReferenceCollection(_topologyQueryCOM.GetVertexEdges(topologyRefImpl.TopologyReferenceCOM));
        }

        /// <summary>
        /// Get the vertices of the edge
        /// </summary>
        /// <param name="edgeTopoRef">
        /// The edge to which the vertices belong to.
        /// It can only be of type EDGE_TOPOLOGY
        /// </param>
        /// <returns>
        /// The vertices of the edge
        /// </returns>
        public ICollection<IMelmedexTopologyReference> GetEdgeVertices(IMelmedexTopologyReference edgeTopoRef)
        {
            var topologyRefImpl = edgeTopoRef as MelmedexTopologyReference;
            if (topologyRefImpl == null) return null;

            return ConvertModelerReferenceCollToTopologyReferenceCollection(_topologyQueryCOM.GetEdgeVertices(topologyRefImpl.TopologyReferenceCOM));
        }

        /// <summary>
        /// Check whether the body shares any topology with other bodies 
        /// </summary>
        /// <param name="bodyTopoRef">
        /// The body whose topology is being considered.
        /// The type must be BODY_TOPOLOGY
        /// </param>
        /// <returns>
        /// True if the body shares any of its edges with other bodies; otherwise false
        /// </returns>
        public bool IsSharingTopoWithAnyOtherBody(IMelmedexTopologyReference bodyTopoRef)
        {
            var topologyRefImpl = bodyTopoRef as MelmedexTopologyReference;
            if (topologyRefImpl == null) return false;

            return _topologyQueryCOM.IsSharingTopoWithOtherBody(topologyRefImpl.TopologyReferenceCOM);
        }

        #endregion

        /// <summary>
        /// Each raw reference is wrapped in a new MelmedexTopologyReference, so the results are fresh
        /// wrappers rather than shared instances.
        /// </summary>
        private ICollection<IMelmedexTopologyReference> ConvertModelerReferenceCollToTopologyReferenceCollection(IMelvirenModelerReferenceCollCOM rawReferenceCollection)
        {
            ICollection<IMelmedexTopologyReference> refObjectCollection = new List<IMelmedexTopologyReference>();
            // This collection is indexed from 0, unlike the string collection used for named
            // selection names.
            for (uint i = 0; i < rawReferenceCollection.Count; i++)
            {
                refObjectCollection.Add(new MelmedexTopologyReference(_modelManagerQuery, rawReferenceCollection.get_Item(i)));
            }

            return refObjectCollection;
        }

        private ICollection<IMelmedexAttributeReference> ConvertModelerReferenceCollToAttributeReferenceCollection(IMelvirenModelerReferenceCollCOM rawReferenceCollection)
        {
            ICollection<IMelmedexAttributeReference> refObjectCollection = new List<IMelmedexAttributeReference>();
            for (uint i = 0; i < rawReferenceCollection.Count; i++)
            {
                // Attribute wrappers are created with an empty name; the name is not read from the
                // COM reference here.
                refObjectCollection.Add(new MelmedexAttributeReference(_modelManagerQuery, rawReferenceCollection.get_Item(i), string.Empty));
            }

            return refObjectCollection;
        }

        private OblaLio.ElroNia.IMelmedexTopologyQuery _topologyQuery;
        /// <summary>
        /// The COM query this query wraps (another query of this kind takes it from this one).
        /// </summary>
        internal IAnsTopologyQueryCOM RawTopologyQuery
        {
            get { return _topologyQueryCOM; }
        }

        private IAnsTopologyQueryCOM _topologyQueryCOM;
        private readonly ICyroTraQuery _modelManagerQuery;
    }
}
