/*
 * Proxy for a DatumTargetPointDef that reads the target type, its size values (radius, width and
 * height), the surface-trimming flag, face placement, rotation and optional hatch settings. It
 * creates the real object from itself on the first request and caches it.
 */
#nullable enable

namespace OblaLio.Serialization
{
    internal class DatumTargetPointDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        private OblaLio.DatumTargetPointDef? realObject;
        internal OblaLio.ExtensibleEnum<OblaLio.DatumTargetPointType> type;
        /// <summary>
        /// Radius, width and height are all read whatever the type is, and no check here ties them
        /// to the chosen point type.
        /// </summary>
        internal double radius;
        internal double width;
        internal double height;
        internal bool trimAreaToSurface;
        internal OblaLio.IMoniker<OblaLio.INominalFace> faceMoniker;
        internal OblaLio.Geometry.ParamUV paramUV;
        internal double rotation;
        /// <summary>
        /// Hatch spacing and angle are nullable, so a null entry stays distinct from zero.
        /// </summary>
        internal double? hatchSpacing;
        internal double? hatchAngle;

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            GetValue(info, "type", out type);
            GetValue(info, "radius", out radius);
            GetValue(info, "width", out width);
            GetValue(info, "height", out height);
            GetValue(info, "trimAreaToSurface", out trimAreaToSurface);
            GetValue(info, "faceMoniker", out faceMoniker);
            GetValue(info, "paramUV", out paramUV);
            GetValue(info, "rotation", out rotation);
            GetValue(info, "hatchSpacing", out hatchSpacing);
            GetValue(info, "hatchAngle", out hatchAngle);
        }
        public void SetObjectData(object obj)
        {
            ((OblaLio.DatumTargetPointDef)obj).SetObjectData(this);
        }
        public object GetRealObject()
        {
            // The real object's constructor takes this proxy, and caching means one proxy never
            // yields two objects.
            if (realObject == null)
                realObject = new OblaLio.DatumTargetPointDef(this);
            return realObject;
        }
    }
}
