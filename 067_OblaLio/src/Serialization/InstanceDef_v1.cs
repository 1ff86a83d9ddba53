using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
    /// <summary>
    /// Version 1 loader for an instance definition, which keeps a moniker to its source.
    /// </summary>
    internal class InstanceDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        internal IMoniker<IEvaluation> source = default(IMoniker<IEvaluation>);

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "source", out source);
        }

        public void SetObjectData(object obj)
        {
            ((InstanceDef)obj).SetObjectData(this);
        }

        private InstanceDef realObject;

        /// <summary>
        /// Created once and cached so repeated calls yield the same object.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject == null)
                realObject = new InstanceDef(this);
            return realObject;
        }
    }
}
