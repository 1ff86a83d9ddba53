/*
 * Deserialization proxies for datum features. DatumFeatureDef_v1 reads the label, determinant face
 * monikers, feature moniker, standard and layer id, and can only pass them on through
 * SetObjectData, because its GetRealObject always throws. The planar, spherical, cylindrical and
 * width proxies read no entries and have no data fields; they only forward themselves to the real
 * definition's SetObjectData and build that definition once on GetRealObject, returning the cached
 * instance after that.
 */
using OblaLio.Geometry;
using OblaLio.Xml;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    /// <summary>
    /// Carries the fields common to datum features but never builds an object itself.
    /// </summary>
    class DatumFeatureDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        internal string label;
        /// <summary>
        /// Faces are held as monikers, one per determinant, not as direct face references.
        /// </summary>
        internal IMoniker<INominalFace>[] determinants;
        internal IMoniker<IFeature> featureMoniker;
        internal ExtensibleEnum<GDTStandard> standard;
        internal ObjectId layerId;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "label", out this.label);
            GetValue(info, "determinants", out this.determinants);
            GetValue(info, "featureMoniker", out this.featureMoniker);
            GetValue(info, "standard", out this.standard);
            GetValue(info, "layerId", out this.layerId);
        }

        public override void SetObjectData(object obj)
        {
            ((DatumFeatureDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            // The exception returned by Error.AbstractMemberException is thrown on every call.
            throw Error.AbstractMemberException(this);
        }
    }

    class PlanarSurfaceDatumFeatureDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        PlanarSurfaceDatumFeatureDef def;

        /// <summary>
        /// Reads nothing: this proxy has no fields, so the real definition receives only the proxy
        /// itself.
        /// </summary>
        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public override void SetObjectData(object obj)
        {
            ((PlanarSurfaceDatumFeatureDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            // Built on the first call and cached so repeated calls return the same definition.
            if (def == null)
                def = new PlanarSurfaceDatumFeatureDef(this);
            return def;
        }
    }

    class SphericalSurfaceDatumFeatureDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        SphericalSurfaceDatumFeatureDef def;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public override void SetObjectData(object obj)
        {
            ((SphericalSurfaceDatumFeatureDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            if (def == null)
                def = new SphericalSurfaceDatumFeatureDef(this);
            return def;
        }
    }

    class CylindricalSurfaceDatumFeatureDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        CylindricalSurfaceDatumFeatureDef def;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public override void SetObjectData(object obj)
        {
            ((CylindricalSurfaceDatumFeatureDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            if (def == null)
                def = new CylindricalSurfaceDatumFeatureDef(this);
            return def;
        }
    }

    class WidthDatumFeatureDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        WidthDatumFeatureDef def;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public override void SetObjectData(object obj)
        {
            ((WidthDatumFeatureDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            if (def == null)
                def = new WidthDatumFeatureDef(this);
            return def;
        }
    }
}
