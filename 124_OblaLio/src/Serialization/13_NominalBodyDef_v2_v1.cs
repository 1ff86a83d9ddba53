/*
 * Reads a nominal body's stored state through two independent proxies, one for each stored layout.
 * NominalBodyDef_v1 reads only the template and the body type. NominalBodyDef_v2 also reads
 * display styles, colors, material, modification lock and finish style. Neither proxy forwards to
 * the other. Each one builds and caches its own NominalBodyDef through a constructor overload that
 * takes that proxy, and its SetObjectData casts the argument to NominalBodyDef.
 */
#pragma warning disable 618
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    sealed class NominalBodyDef_v2 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Created on the first GetRealObject call and returned on every later call.
        /// </summary>
        NominalBodyDef def;

        internal RawFormTemplate template;
        internal ExtensibleEnum<DesignBodyType> type;

        internal ExtensibleEnum<FillStyle>? fillStyle;
        internal ExtensibleEnum<RenderingStyle> renderingStyle;
        internal Color? color;
        internal Color? edgecolor;

        internal ObjectId materialId;
        internal ExtensibleEnum<ModificationLockType> modificationLock;

        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release7Dev2)]
        internal bool? overrideVisibility;
        [System.Obsolete]
        internal bool? visibility;

        internal ExtensibleEnum<FinishStyle> finishStyle;

        /// <summary>
        /// The read order does not follow the field order. Each value is looked up by its own
        /// nameof key, so the order of these calls does not matter.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, nameof(template), out template);
            GetValue(info, nameof(type), out type);
            GetValue(info, nameof(color), out color);
            GetValue(info, nameof(edgecolor), out edgecolor);
            GetValue(info, nameof(renderingStyle), out renderingStyle);
            GetValue(info, nameof(fillStyle), out fillStyle);
            GetValue(info, nameof(materialId), out materialId);
            GetValue(info, nameof(modificationLock), out modificationLock);
            GetValue(info, nameof(finishStyle), out finishStyle);
            // Example: a stored Undefined finish is turned into Default before the NominalBodyDef
            // is built from this proxy.
            if (finishStyle == FinishStyle.Undefined)
            {
                finishStyle = FinishStyle.Default;
            }
        }

        public void SetObjectData(object obj)
        {
            ((NominalBodyDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (def == null)
            {
                def = new NominalBodyDef(this);
            }
            return def;
        }
    }
    /// <summary>
    /// The oldest layout. It builds the NominalBodyDef directly instead of upgrading to
    /// NominalBodyDef_v2, so the fields that only v2 has are never set from here.
    /// </summary>
    sealed class NominalBodyDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        NominalBodyDef def;

        internal RawFormTemplate template;
        internal ExtensibleEnum<DesignBodyType> type;

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, nameof(template), out template);
            GetValue(info, nameof(type), out type);
        }

        public void SetObjectData(object obj)
        {
            ((NominalBodyDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (def == null)
            {
                def = new NominalBodyDef(this);
            }
            return def;
        }
    }
}
#pragma warning restore 618
