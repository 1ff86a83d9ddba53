/*
 * Stands in for a shared topology data updater definition during deserialization. It carries no
 * fields, so Deserialize reads nothing and the definition receives only the proxy itself.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Runtime.Serialization;
using System.Web.UI;

namespace OblaLio.Serialization
{
    [Serializable]
    class SharedTopologyDataUpdaterDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        SharedTopologyDataUpdaterDef def;


        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public void SetObjectData(object obj)
        {
            ((SharedTopologyDataUpdaterDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // Created once, then reused.
            if (def == null)
            {
                def = new SharedTopologyDataUpdaterDef(this as IDeserializationProxy);
            }
            return def;
        }
    }
}
