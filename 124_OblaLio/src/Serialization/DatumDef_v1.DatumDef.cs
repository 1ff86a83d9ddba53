/*
 * Reads a datum's stored plane, datum type, fill style, pin reference monikers and pinned flag,
 * each under a nameof key. DatumDef_v1 creates the DatumDef once and caches it. SetObjectData
 * casts its argument to DatumDef and lets the datum copy the fields read here.
 */
#pragma warning disable 618
using OblaLio.Xml.Serialization;
using Point = OblaLio.Geometry.Point3D;
using OblaLio.Geometry;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Media.Media3D;
using OblaLio.Modeler;
using OblaLio.Serialization;
using OblaLio.Xml;

namespace OblaLio.Serialization
{
    sealed class DatumDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Created on the first GetRealObject call and returned on every later call.
        /// </summary>
        DatumDef def;

        internal IPlane surface;
        internal ExtensibleEnum<DatumTypeProxy> type;
        internal ExtensibleEnum<FillStyle>? fillStyle;
        internal IMoniker<IEvaluation>[] pinReferenceMonikers;
        internal bool pinned;

        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release7Dev2)]
        internal bool? visible;

        /// <summary>
        /// Five reads, each keyed by its field's name, so renaming a field changes the key that is
        /// looked up.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, nameof(surface), out surface);
            GetValue(info, nameof(type), out type);
            GetValue(info, nameof(fillStyle), out fillStyle);
            GetValue(info, nameof(pinReferenceMonikers), out pinReferenceMonikers);
            GetValue(info, nameof(pinned), out pinned);
        }

        public void SetObjectData(object obj)
        {
            ((DatumDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (def == null)
            {
                def = new DatumDef(this);
            }
            return def;
        }
    }
}
#pragma warning restore 618
