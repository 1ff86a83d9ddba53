/*
 * Holds the values read back from a stored AmiSizeControlToolProxyDef and turns them into the real
 * definition. Deserialize reads the "action" entry, GetRealObject builds the definition from this
 * holder, and SetObjectData copies the action onto a given definition.
 */
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using OblaLio.UserInterface;

namespace OblaLio.Serialization
{
    internal class AmiSizeControlToolProxyDef_v1 : DeserializationProxy
    {
        AmiSizeControlToolProxyDef realObject;
        internal ExtensibleEnum<AmiSizeControlToolProxyAction> action;
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "action", out action);
        }

        public void SetObjectData(object obj)
        {
            ((AmiSizeControlToolProxyDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // The built definition is cached, so every later call returns the same instance.
            if (realObject == null)
                realObject = new AmiSizeControlToolProxyDef(this);
            return realObject;
        }
    }
}
