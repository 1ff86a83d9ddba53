/*
 * Reads a named script group's serialized name, state and parameter update states into fields,
 * then turns them into a NamedScriptGroupDef. The object can come from GetRealObject, which
 * creates it once and caches it. It can also come from SetObjectData, which hands this proxy to a
 * definition the caller already holds.
 */
namespace OblaLio.Serialization
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;
    using OblaLio.Xml.Serialization;

    internal class NamedScriptGroupDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData
    {
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "name", out this.name);
            DeserializationProxy.GetValue(info, "state", out this.state);
            DeserializationProxy.GetValue(info, "parameterUpdateStates", out this.parameterUpdateStates);
        }

        public void SetObjectData(object obj)
        {
            ((NamedScriptGroupDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // Only the first call constructs the definition, so repeated resolution of this proxy
            // yields a single shared instance.
            if (this.realObject == null)
            {
                this.realObject = new NamedScriptGroupDef(this);
            }
            return this.realObject;
        }
        
        #region Fields

        private NamedScriptGroupDef realObject;
        
        internal string name;
        /// <summary>
        /// Held as an ExtensibleEnum so that a stored state outside the known NamedScriptGroupState
        /// members can still be carried.
        /// </summary>
        internal ExtensibleEnum<NamedScriptGroupState> state;
        /// <summary>
        /// Each entry pairs a string with an ObjectId, as read under "parameterUpdateStates".
        /// </summary>
        internal ICollection<Pair<string, ObjectId>> parameterUpdateStates;
        #endregion
    }
}
