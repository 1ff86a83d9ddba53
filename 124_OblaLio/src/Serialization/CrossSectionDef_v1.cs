/*
 * Deserialization proxies for composite and broken-out cross-section definitions. Each one reads
 * the persisted name, the orientation moniker, the geometry inputs and the cached last-evaluated
 * results from SerializationInfo into internal fields. SetObjectData passes the proxy to the real
 * definition's SetObjectData. GetRealObject builds the definition from the filled proxy once and
 * returns that same instance on later calls. The composite proxy still reads fields marked
 * obsolete, so data written in the older layouts keeps loading.
 */
using System;
using OblaLio.Geometry;
using System.Runtime.Serialization;
using OblaLio.Modeler;
using OblaLio.Xml;
using OblaLio.Collections;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    class CompositeCrossSectionDef_v1 : DeserializationProxy
    {
        /// <summary>
        /// Cache that keeps GetRealObject returning one instance per proxy.
        /// </summary>
        OblaLio.CompositeCrossSectionDef realObject;
        internal Geometry.IPlane lastEvaluatedPlane;
        internal string name;
        internal OblaLio.IDerivedPlanarGeometry principalPlanarGeometry;
        internal OblaLio.IMoniker<OblaLio.ITransformInstance> orientationMoniker;
        internal OblaLio.ISectionSegment[] segments;
        /// <summary>
        /// Elements are nullable, so each entry must be checked for a value before it is used.
        /// </summary>
        internal OblaLio.Collections.Pair<Geometry.Point3D, Geometry.Point3D>?[] lastEvaluatedValidSegmentPairs;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release9Dev1)]
        internal Geometry.Point3D?[] lastEvaluatedValidSegmentPoints;
        internal Geometry.Matrix lastEvaluatedArrowOrientation;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release8Dev3)]
        internal Geometry.ITrimmedCurve[] lastEvaluatedProfile;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release8Dev3)]
        internal bool[] lastEvaluatedAssociativity;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release8Dev3)]
        internal int[] lastEvaluatedIndexes;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release8Dev3)]
        internal bool[] lastEvaluatedDefiniteSteps;
        /// <summary>
        /// Per-entry nullable doubles; a null element has no value and must be tested before use.
        /// </summary>
        internal System.Nullable<double>[] lastEvaluatedValidIntersections;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // Each key string is the persisted name and must stay unchanged if the field is
            // renamed, or stored data no longer reaches the field.
            GetValue(info, "lastEvaluatedPlane", out this.lastEvaluatedPlane);
            GetValue(info, "name", out this.name);
            GetValue(info, "principalPlanarGeometry", out this.principalPlanarGeometry);
            GetValue(info, "orientationMoniker", out this.orientationMoniker);
            GetValue(info, "segments", out this.segments);
            GetValue(info, "lastEvaluatedValidSegmentPairs", out lastEvaluatedValidSegmentPairs);
            GetValue(info, "lastEvaluatedValidSegmentPoints", out lastEvaluatedValidSegmentPoints); //NOSONAR Obsolete since v220, but have to keep it until confident deserialize old files.
            GetValue(info, "lastEvaluatedArrowOrientation", out this.lastEvaluatedArrowOrientation);
            GetValue(info, "lastEvaluatedProfile", out this.lastEvaluatedProfile); //NOSONAR Obsolete since v192, but have to keep it until confident deserialize old files.
            GetValue(info, "lastEvaluatedAssociativity", out this.lastEvaluatedAssociativity); //NOSONAR Obsolete since v192, but have to keep it until confident deserialize old files.
            GetValue(info, "lastEvaluatedIndexes", out this.lastEvaluatedIndexes); //NOSONAR Obsolete since v192, but have to keep it until confident deserialize old files.
            GetValue(info, "lastEvaluatedDefiniteSteps", out this.lastEvaluatedDefiniteSteps); //NOSONAR Obsolete since v192, but have to keep it until confident deserialize old files.
            GetValue(info, "lastEvaluatedValidIntersections", out lastEvaluatedValidIntersections);
        }

        public override void SetObjectData(object obj)
        {
            ((CompositeCrossSectionDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            // Built from this proxy on the first call only; later calls reuse it.
            if (this.realObject == null)
                this.realObject = new CompositeCrossSectionDef(this);
            return this.realObject;
        }
    }

    class BrokenOutCrossSectionDef_v1 : DeserializationProxy
    {
        OblaLio.BrokenOutCrossSectionDef realObject;
        internal Geometry.IPlane lastEvaluatedPlane;
        internal string name;
        internal OblaLio.IDerivedPointGeometry boundaryAttachmentPoint;
        internal OblaLio.Modeler.CompositeCurve boundaryCurve;
        /// <summary>
        /// Nullable, so a missing point is distinct from the origin.
        /// </summary>
        internal Geometry.Point3D? lastEvaluatedPoint;
        internal OblaLio.IMoniker<OblaLio.ITransformInstance> orientationMoniker;
        internal Geometry.Matrix lastEvaluatedArrowOrientation;
        internal double depth;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "boundaryAttachmentPoint", out this.boundaryAttachmentPoint);
            GetValue(info, "boundaryCurve", out this.boundaryCurve);
            GetValue(info, "lastEvaluatedPoint", out this.lastEvaluatedPoint);
            GetValue(info, "lastEvaluatedPlane", out this.lastEvaluatedPlane);
            GetValue(info, "name", out this.name);
            GetValue(info, "orientationMoniker", out this.orientationMoniker);
            GetValue(info, "lastEvaluatedArrowOrientation", out this.lastEvaluatedArrowOrientation);
            GetValue(info, "depth", out this.depth);
        }

        public override void SetObjectData(object obj)
        {
            ((BrokenOutCrossSectionDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            // Same lazy, cached construction as the composite proxy.
            if (this.realObject == null)
                this.realObject = new BrokenOutCrossSectionDef(this);
            return this.realObject;
        }
    }
}
