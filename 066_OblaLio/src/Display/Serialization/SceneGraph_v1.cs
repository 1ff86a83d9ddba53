/*
 * Stands in for a scene graph during deserialization: Deserialize reads the version and root
 * graphic, GetRealObject builds the scene graph from this proxy on its first call and returns that
 * same instance afterwards, and SetObjectData passes the proxy's values to a given scene graph.
 */
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Display.Serialization
{
    class SceneGraph_v1 : OblaLio.Serialization.DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "version", out this.version);
            GetValue(info, "root", out this.root);
        }

        public void SetObjectData(object obj)
        {
            ((SceneGraph)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            return this.sceneGraph ?? (this.sceneGraph = new SceneGraph((IDeserializationProxy)this));
        }

        SceneGraph sceneGraph;

        public ExtensibleEnum<SceneGraphVersion> version;
        public Graphic root;
    }
}
