/*
 * Holds the serialized state of a named fillet selection while it is being read back. Deserialize
 * fills three fields: the per-edge radii, the fillet chains and the chamfer flag. GetRealObject
 * builds a NamedFilletSelectionDef from this proxy on first call and returns that same object
 * afterwards. SetObjectData gives the proxy to an existing definition instead.
 */
namespace OblaLio.Serialization
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;
    using OblaLio.Xml.Serialization;

    internal class NamedFilletSelectionDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData
    {
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "edgeToRadius", out this.edgeToRadius);
            DeserializationProxy.GetValue(info, "filletChains", out this.filletChains);
            DeserializationProxy.GetValue(info, "isChamferSelection", out this.isChamferSelection);
        }

        public void SetObjectData(object obj)
        {
            ((NamedFilletSelectionDef)obj).SetObjectData(this);
        }
        
        public object GetRealObject()
        {
            // Lazy creation keeps later callers on the first definition built from this proxy,
            // rather than creating a separate copy each time.
            if (this.realObject == null)
            {
                this.realObject = new NamedFilletSelectionDef(this);
            }
            return this.realObject;
        }
        
        #region Fields

        private NamedFilletSelectionDef realObject;
        
        internal KeyValuePair<IMoniker<IEvaluation>, double>[] edgeToRadius;
        internal FilletSelectionChain[] filletChains;
        /// <summary>
        /// Read under the key "isChamferSelection"; when true, the selection describes chamfers
        /// rather than fillets.
        /// </summary>
        internal bool isChamferSelection;
        #endregion
    }
}
