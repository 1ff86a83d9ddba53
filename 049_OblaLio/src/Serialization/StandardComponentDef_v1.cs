/*
 * Holds the saved state of a standard component, which is the moniker of its source evaluation.
 * GetRealObject builds and caches the StandardComponentDef from this proxy, and SetObjectData
 * passes the proxy to it.
 */
using System.Runtime.Serialization;

using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
    internal class StandardComponentDef_v1 : DeserializationProxy, IDeserializationProxy, Xml.Serialization.IHasXmlUnknownData
    {
        /// <summary>
        /// A moniker refers to the source evaluation rather than holding it directly.
        /// </summary>
        internal IMoniker<IEvaluation> source = default(IMoniker<IEvaluation>);

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "source", out source);
        }
        public void SetObjectData(object obj)
        {
            ((StandardComponentDef)obj).SetObjectData(this);
        }
        private StandardComponentDef realObject;
        public object GetRealObject()
        {
            // Built only once, so repeated calls return the same StandardComponentDef.
            if (realObject == null)
                realObject = new StandardComponentDef(this);
            return realObject;
        }
    }
}
