/*
 * Holds the values read back from a stored SelectionToolProxyDef, namely its action and its
 * optional lock order. GetRealObject builds the definition once from this holder and caches it.
 * SetObjectData lets an existing definition copy these values.
 */
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;
using OblaLio.Collections;

namespace OblaLio.Serialization
{
    internal class SelectionToolProxyDef_v1 : DeserializationProxy
    {
        SelectionToolProxyDef realObject;
        internal ExtensibleEnum<SelectionToolProxyAction> action;
        /// <summary>
        /// SelectionToolProxyDef writes this entry only when its list is non-empty, and it replaces
        /// its list only when this array is non-null.
        /// </summary>
        internal Pair<ExtensibleEnum<LockableDimensionType>, bool>[] lockOrder;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "action", out action);
            GetValue(info, "lockOrder", out lockOrder);
        }

        public void SetObjectData(object obj)
        {
            ((SelectionToolProxyDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (realObject == null)
                realObject = new SelectionToolProxyDef(this);
            return realObject;
        }
    }
}
