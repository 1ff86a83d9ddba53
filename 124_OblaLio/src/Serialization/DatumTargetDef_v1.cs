/*
 * Reads the shared display state of a datum target (point size, layer, visibility, color and line
 * weight) and hands it to a DatumTargetDef through SetObjectData. This proxy never builds an
 * object itself.
 */
#nullable enable

namespace OblaLio.Serialization
{
    internal class DatumTargetDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// The nullable fields here let a null entry stay distinct from zero, false or a default
        /// color.
        /// </summary>
        internal double? pointSize;
        internal OblaLio.ObjectId layerId;
        internal bool? visible;
        internal System.Drawing.Color? color;
        internal OblaLio.LineWeight lineWeight;

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            GetValue(info, "pointSize", out pointSize);
            GetValue(info, "layerId", out layerId);
            GetValue(info, "visible", out visible);
            GetValue(info, "color", out color);
            GetValue(info, "lineWeight", out lineWeight);
        }
        public void SetObjectData(object obj)
        {
            ((OblaLio.DatumTargetDef)obj).SetObjectData(this);
        }
        /// <summary>
        /// This proxy has no cached instance, and every call throws the exception built by
        /// Error.AbstractMemberException. Any DatumTargetDef passed to SetObjectData therefore
        /// cannot be one that this proxy created.
        /// </summary>
        public object GetRealObject()
        {
            throw OblaLio.Error.AbstractMemberException(this);
        }
    }
}
