/*
 * Deserialization proxies for blocking, coordinate-system axis and body-aspect definitions. Each
 * Deserialize copies its named entries from SerializationInfo into internal fields, SetObjectData
 * forwards the proxy to the real definition, and GetRealObject creates the definition from the
 * proxy on the first call and returns the cached instance afterwards.
 */
using System.Collections.Generic;
using BriveVik.MeshModeler;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    class BlockingDef_v1 : DeserializationProxy
    {
        BlockingDef def;
        /// <summary>
        /// Bodies and meshes are both referenced through monikers.
        /// </summary>
        internal IMoniker<INominalBody>[] bodies;
        internal IMoniker<IMesh>[] meshes;
        internal Matrix melmedexPartTransform;
        /// <summary>
        /// Stored as an array of key/value pairs keyed by an int pair rather than as a dictionary,
        /// so any duplicate-key handling is left to whoever rebuilds the map.
        /// </summary>
        internal KeyValuePair<Pair<int, int>, ExtensibleEnum<AnalysisEdgeControlSizeMode>>[] dictBlockingEdgeSizeMode;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "bodies", out bodies);
            GetValue(info, "meshes", out meshes);
            GetValue(info, "melmedexPartTransform", out melmedexPartTransform);
            GetValue(info, "dictBlockingEdgeSizeMode", out dictBlockingEdgeSizeMode);
        }

        public override void SetObjectData(object obj)
        {
            ((BlockingDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            if (def == null)
                def = new BlockingDef(this);
            return def;
        }
    }

    class CoordinateSystemAxisDef_v1 : DeserializationProxy
    {
        private CoordinateSystemAxisDef def;

        internal AxisId axisId;
        internal string label;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "axisId", out axisId);
            GetValue(info, "label", out label);
        }

        public override void SetObjectData(object obj)
        {
            ((CoordinateSystemAxisDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            // The null-coalescing assignment gives the same once-only construction as the other
            // proxies.
            return def ?? (def = new CoordinateSystemAxisDef(this));
        }
    }

    class IcepakBodyAspectDef_v1 : DeserializationProxy
    {
        IcepakBodyAspectDef def;
        internal ExtensibleEnum<IcepakGeometryType> geometryType;
        internal ExtensibleEnum<IcepakObjectType> objectType;
        /// <summary>
        /// Read as a plain double; no range is enforced here.
        /// </summary>
        internal double freeAreaRatio;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "geometryType", out geometryType);
            GetValue(info, "objectType", out objectType);
            GetValue(info, "freeAreaRatio", out freeAreaRatio);
        }

        public override void SetObjectData(object obj)
        {
            ((IcepakBodyAspectDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            if (def == null)
                def = new IcepakBodyAspectDef(this);

            return def;
        }
    }
}
