/*
 * Holds the saved state of a center line while it is being read back: the drawing view and
 * reference geometry it belongs to and its per-offset-type values. GetRealObject builds a
 * CenterLineDef from this proxy once and caches it, and SetObjectData passes this proxy to that
 * object.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
    internal class CenterLineDef_v1 : DeserializationProxy, IDeserializationProxy, Xml.Serialization.IHasXmlUnknownData
    {
        internal IMoniker<IDrawingView> drawingViewMoniker = default(IMoniker<IDrawingView>);
        internal IMoniker<IGeometric> referenceGeometry = default(IMoniker<IGeometric>);
        /// <summary>
        /// The dictionary is read back as an array of key-value pairs; a null value means no offset
        /// is stored for that offset type.
        /// </summary>
        internal KeyValuePair<ExtensibleEnum<CenterLineOffsetType>,double?>[] localDataDictionary = default(KeyValuePair<ExtensibleEnum<CenterLineOffsetType>,double?>[]);

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "drawingViewMoniker", out drawingViewMoniker);
            GetValue(info, "referenceGeometry", out referenceGeometry);
            GetValue(info, "localDataDictionary", out localDataDictionary);
        }
        public void SetObjectData(object obj)
        {
            ((CenterLineDef)obj).SetObjectData(this);
        }
        private CenterLineDef realObject;
        public object GetRealObject()
        {
            // Creating the object only once keeps every caller pointing at the same CenterLineDef.
            if (realObject == null)
                realObject = new CenterLineDef(this);
            return realObject;
        }
    }
}
