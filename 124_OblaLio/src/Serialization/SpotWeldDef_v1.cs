/*
 * Reads a spot weld's stored settings: offsets, spacing, search range, the edge and face monikers
 * it is guided and mated by, the version it was created in, and its last valid geometry and update
 * state. Every field except the cached object is read under its nameof key. The proxy creates the
 * SpotWeldDef once and caches it, and SetObjectData lets that weld copy these fields.
 */
#pragma warning disable 618
using System.Runtime.Serialization;
using System.Security.Permissions;
using OblaLio.Geometry;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.Serialization
{
    sealed class SpotWeldDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Created on the first GetRealObject call and returned on every later call.
        /// </summary>
        SpotWeldDef realObject;
        internal double startOffset;
        internal double endOffset;
        internal double edgeOffset;
        /// <summary>
        /// Spacing and point count are nullable, so each can be stored without the other.
        /// </summary>
        internal double? increment;
        internal int? numberOfPoints;
        internal double searchRange;

        internal IMoniker<INominalEdge>[] guidingEdgesMonikersList;
        internal IMoniker<INominalFace>[] matingFacesMonikersList;
        internal IMoniker<INominalFace>[] baseFacesMonikersList;
        internal int createdInVersion;
        internal bool? explicitMating;
        internal ISpotWeldGeometry lastValidSpotWeldGeometry;
        internal OblaLio.SpotWeld.SpotWeldGeometryUpdateState lastValidUpdateState;

        /// <summary>
        /// Thirteen reads, in declaration order, each keyed by its field's name.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, nameof(startOffset), out startOffset);
            GetValue(info, nameof(endOffset), out endOffset);
            GetValue(info, nameof(edgeOffset), out edgeOffset);
            GetValue(info, nameof(increment), out increment);
            GetValue(info, nameof(numberOfPoints), out numberOfPoints);
            GetValue(info, nameof(searchRange), out searchRange);
            GetValue(info, nameof(guidingEdgesMonikersList), out guidingEdgesMonikersList);
            GetValue(info, nameof(matingFacesMonikersList), out matingFacesMonikersList);
            GetValue(info, nameof(baseFacesMonikersList), out baseFacesMonikersList);
            GetValue(info, nameof(createdInVersion), out createdInVersion);
            GetValue(info, nameof(explicitMating), out explicitMating);
            // The last valid geometry and its update state are read as two separate values, one
            // after the other.
            GetValue(info, nameof(lastValidSpotWeldGeometry), out lastValidSpotWeldGeometry);
            GetValue(info, nameof(lastValidUpdateState), out lastValidUpdateState);
        }

        public void SetObjectData(object obj)
        {
            ((SpotWeldDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (realObject == null)
            {
                realObject = new SpotWeldDef(this);
            }

            return realObject;
        }

    }
}
#pragma warning restore 618
