/*
 * Reads the four fields that OperationWrapperDef.GetObjectData writes and copies them into a
 * definition.
 */
using OblaLio.Configurations;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
    internal class OperationWrapperDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        private OperationWrapperDef def;
        internal IOperation operation;
        internal object[] parameterValues;
        internal IMoniker<IEvaluation>[] targets;
        internal IMoniker<IEvaluation> userInterfaceHelper;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "operation", out this.operation);
            GetValue(info, "parameterValues", out this.parameterValues);
            GetValue(info, "targets", out this.targets);
            GetValue(info, "userInterfaceHelper", out this.userInterfaceHelper);
        }

        /// <summary>
        /// Copies the fields read by Deserialize into the definition, so it must follow it.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((OperationWrapperDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // The definition is created once, empty, and reused on later calls, so GetRealObject
            // and SetObjectData work on the same object.
            if (this.def == null)
                this.def = new OperationWrapperDef((IDeserializationProxy)this);
            return (object)this.def;
        }
    }
}
