/*
 * Holds the saved state of a detail-view presentation, which is only the moniker of its detail
 * view. GetRealObject builds and caches the DetailViewPresentationDef from this proxy, and
 * SetObjectData passes the proxy to it.
 */
using System.Runtime.Serialization;

using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
    internal class DetailViewPresentationDef_v1 : DeserializationProxy, IDeserializationProxy, Xml.Serialization.IHasXmlUnknownData
    {
        internal IMoniker<IDrawingView> detailViewMoniker = default(IMoniker<IDrawingView>);

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "detailViewMoniker", out detailViewMoniker);
        }
        public void SetObjectData(object obj)
        {
            ((DetailViewPresentationDef)obj).SetObjectData(this);
        }
        private DetailViewPresentationDef realObject;
        public object GetRealObject()
        {
            // Built only once, so later calls return the same object.
            if (realObject == null)
                realObject = new DetailViewPresentationDef(this);
            return realObject;
        }
    }
}
