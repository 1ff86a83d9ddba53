/*
 * Reads a length dimension's derived geometry item and an optional alignment direction from a
 * SerializationInfo. It then either builds one LengthDimensionDef from itself, caching it for
 * later calls, or passes itself to an existing one via SetObjectData.
 */
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
    internal class LengthDimensionDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        private LengthDimensionDef realObject;
        internal IDerivedGeometry itemOne;
        /// <summary>
        /// Nullable, so the dimension may be saved with no alignment direction.
        /// </summary>
        internal ExtensibleEnum<AlignmentDirection>? alignmentDirection;
        #endregion Fields
        #region IDeserializationProxy Members

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            DeserializationProxy.GetValue<IDerivedGeometry>(info, "itemOne", out this.itemOne);
            DeserializationProxy.GetValue<ExtensibleEnum<AlignmentDirection>?>(info, "alignmentDirection", out this.alignmentDirection);
        }

        public void SetObjectData(object obj)
        {
            ((LengthDimensionDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Lazy creation: the first call builds the dimension from this proxy and every call
        /// returns that same object.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject == null)
                realObject = new LengthDimensionDef(this);
            return realObject;
        }
        #endregion
    }
}
