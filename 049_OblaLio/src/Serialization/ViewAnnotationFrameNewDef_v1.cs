/*
 * Holds the saved state of a view annotation frame, which is the moniker of its orientation
 * element. GetRealObject builds and caches the ViewAnnotationFrameNewDef from this proxy, and
 * SetObjectData passes the proxy to it.
 */
using System.Runtime.Serialization;

using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
    internal class ViewAnnotationFrameNewDef_v1 : DeserializationProxy, IDeserializationProxy, Xml.Serialization.IHasXmlUnknownData
    {
        /// <summary>
        /// Refers to the orientation element through a moniker rather than holding it directly.
        /// </summary>
        internal IMoniker<IOrientationElement> orientationElementMoniker = default(IMoniker<IOrientationElement>);

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "orientationElementMoniker", out orientationElementMoniker);
        }
        public void SetObjectData(object obj)
        {
            ((ViewAnnotationFrameNewDef)obj).SetObjectData(this);
        }
        private ViewAnnotationFrameNewDef realObject;
        public object GetRealObject()
        {
            // Cached after the first call, so every caller receives the same
            // ViewAnnotationFrameNewDef instance.
            if (realObject == null)
                realObject = new ViewAnnotationFrameNewDef(this);
            return realObject;
        }
    }
}
