/*
 * Deserialization proxies for composite and planar cross-section proxy definitions, each of which
 * references an original cross section through a moniker and keeps the last evaluated plane and
 * name. Deserialize fills the internal fields from SerializationInfo, SetObjectData forwards the
 * proxy to the real definition, and GetRealObject creates the definition once and caches it.
 */
using System;
using OblaLio.Geometry;
using System.Runtime.Serialization;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;
using OblaLio.Collections;

namespace OblaLio.Serialization
{
    class CompositeCrossSectionProxyDef_v1 : DeserializationProxy
    {
        OblaLio.CompositeCrossSectionProxyDef realObject;
        /// <summary>
        /// Points to the original composite cross section by moniker instead of holding it
        /// directly.
        /// </summary>
        internal OblaLio.IMoniker<OblaLio.ICompositeCrossSection> originalCompositeCrossSectionMoniker;
        internal Geometry.IPlane lastEvaluatedPlane;
        internal string lastEvaluatedName;
        /// <summary>
        /// Keeps the original's segments as last seen, alongside the last-evaluated results below.
        /// </summary>
        internal OblaLio.ISectionSegment[] lastOriginalSegments;
        internal System.Nullable<double>[] lastEvaluatedValidIntersections;
        /// <summary>
        /// Elements are nullable and must be checked per entry.
        /// </summary>
        internal OblaLio.Collections.Pair<Geometry.Point3D, Geometry.Point3D>?[] lastEvaluatedValidSegmentPairs;
        internal Geometry.Matrix lastEvaluatedArrowOrientation;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "originalCompositeCrossSectionMoniker", out this.originalCompositeCrossSectionMoniker);
            GetValue(info, "lastEvaluatedPlane", out this.lastEvaluatedPlane);
            GetValue(info, "lastEvaluatedName", out this.lastEvaluatedName);
            GetValue(info, "lastEvaluatedArrowOrientation", out this.lastEvaluatedArrowOrientation);
            GetValue(info, "lastEvaluatedValidSegmentPairs", out this.lastEvaluatedValidSegmentPairs);
            GetValue(info, "lastEvaluatedValidIntersections", out lastEvaluatedValidIntersections);
            GetValue(info, "lastOriginalSegments", out this.lastOriginalSegments);
        }

        public override void SetObjectData(object obj)
        {
            ((CompositeCrossSectionProxyDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            // Built once from the filled proxy and returned unchanged on every later call.
            if (this.realObject == null)
                this.realObject = new CompositeCrossSectionProxyDef(this);
            return this.realObject;
        }
    }

    class PlanarCrossSectionProxyDef_v1 : DeserializationProxy
    {
        OblaLio.PlanarCrossSectionProxyDef realObject;
        /// <summary>
        /// Moniker to the original planar cross section; only plane and name are cached beside it.
        /// </summary>
        internal OblaLio.IMoniker<OblaLio.IPlanarCrossSection> originalPlanarCrossSectionMoniker;
        internal Geometry.IPlane lastEvaluatedPlane;
        internal string lastEvaluatedName;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "originalPlanarCrossSectionMoniker", out this.originalPlanarCrossSectionMoniker);
            GetValue(info, "lastEvaluatedPlane", out this.lastEvaluatedPlane);
            GetValue(info, "lastEvaluatedName", out this.lastEvaluatedName);
        }

        public override void SetObjectData(object obj)
        {
            ((PlanarCrossSectionProxyDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            if (this.realObject == null)
                this.realObject = new PlanarCrossSectionProxyDef(this);
            return this.realObject;
        }
    }
}
