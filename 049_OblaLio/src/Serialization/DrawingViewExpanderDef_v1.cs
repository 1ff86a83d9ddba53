/*
 * Holds the saved minimum size of a drawing view expander while it is being read back.
 * GetRealObject builds and caches the DrawingViewExpanderDef, and SetObjectData hands it this
 * proxy.
 */
using System.Runtime.Serialization;

using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
    internal class DrawingViewExpanderDef_v1 : DeserializationProxy, IDeserializationProxy, Xml.Serialization.IHasXmlUnknownData
    {
        /// <summary>
        /// A non-nullable Vector, so it always holds a size, even if that is the zero vector.
        /// </summary>
        internal Vector minimumSize = default(Vector);

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "minimumSize", out minimumSize);
        }
        public void SetObjectData(object obj)
        {
            ((DrawingViewExpanderDef)obj).SetObjectData(this);
        }
        private DrawingViewExpanderDef realObject;
        public object GetRealObject()
        {
            // Cached so the same instance is returned every time.
            if (realObject == null)
                realObject = new DrawingViewExpanderDef(this);
            return realObject;
        }
    }
}
