/*
 * Serializable definition for a named script parameter proxy, built under a stored selection
 * definition. Its evaluations are NamedScriptParameterProxy instances. Cloning throws unless a
 * subclass overrides Clone. Serialization writes the base data and tags it for
 * NamedScriptParameterProxyDef_v1.
 */
namespace OblaLio
{
    [System.SerializableAttribute()]
    public class NamedScriptParameterProxyDef : OblaLio.Definition, OblaLio.INamedScriptParameterProxyDef, OblaLio.IDefinition, System.ICloneable, System.Runtime.Serialization.ISerializable
    {
        public NamedScriptParameterProxyDef(OblaLio.IStoredSelectionDef parent) :
                base(parent)
        {
        }

        protected NamedScriptParameterProxyDef(OblaLio.NamedScriptParameterProxyDef other) :
                base(other)
        {
        }

        /// <summary>
        /// Throws the error built by Error.AbstractMemberException, so a definition can be cloned
        /// only through a subclass that overrides this method.
        /// </summary>
        public override OblaLio.IDefinition Clone()
        {
            throw OblaLio.Error.AbstractMemberException(this);
        }

        public override OblaLio.IEvaluation CreateEvaluation(OblaLio.IEvalContext context)
        {
            return new OblaLio.NamedScriptParameterProxy(context, this);
        }

        protected internal NamedScriptParameterProxyDef(OblaLio.Serialization.IDeserializationProxy proxy) :
                base(proxy)
        {
        }

        /// <summary>
        /// Adds no fields of its own beyond the base data and records
        /// NamedScriptParameterProxyDef_v1 as the deserialization type.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.NamedScriptParameterProxyDef_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.NamedScriptParameterProxyDef_v1 data)
        {
        }
    }
}
