/*
 * Defines a serializable tool-proxy definition that carries an action and a lock order, and
 * creates AmiSizeControlToolProxy evaluations from itself. It can be built in three ways: from a
 * parent selection and action, by copying another definition (used by Clone), or from a
 * deserialization proxy. When it is saved, GetObjectData writes the base data and the action, then
 * names AmiSizeControlToolProxyDef_v1 as the type to read the data back through. That proxy then
 * calls SetObjectData to restore the action.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.UserInterface
{
    [Serializable]
    class AmiSizeControlToolProxyDef : ToolProxyDef, IAmiSizeControlToolProxyDef
    {
        ExtensibleEnum<AmiSizeControlToolProxyAction> action;
        LockOrder lockOrder;
        /// <summary>
        /// The base receives null for its four middle arguments and keeps only the parent and the
        /// derived value; lockOrder starts unset.
        /// </summary>
        public AmiSizeControlToolProxyDef(IStoredSelectionDef parent, AmiSizeControlToolProxyAction action, IDerivedValue derivedValue)
            : base(parent, null, null, null, null, derivedValue)
        {
            this.action = action;
        }

        protected AmiSizeControlToolProxyDef(AmiSizeControlToolProxyDef other)
            : base(other)
        {
            action = other.action;
            lockOrder = other.lockOrder;
        }

        /// <summary>
        /// Fields keep their default values until the proxy calls SetObjectData.
        /// </summary>
        protected internal AmiSizeControlToolProxyDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }


        public new IAmiSizeControlToolProxy GetEvaluation(IEvalContext context)
        {
            return (IAmiSizeControlToolProxy)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new AmiSizeControlToolProxy(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new AmiSizeControlToolProxyDef(this);
        }


        public AmiSizeControlToolProxyAction Action
        {
            // A stored value this build does not recognise reads as None, not as an error.
            get { return this.action.HasUnknownValue ? AmiSizeControlToolProxyAction.None : this.action.Value; }
        }
        public LockOrder Order
        {
            get { return this.lockOrder; }
            set { this.lockOrder = value; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("action", action);
            // Tells the reader to rebuild this object through the _v1 proxy type rather than
            // through this class.
            DeserializationProxy.SetType(info, typeof(AmiSizeControlToolProxyDef_v1));
        }
        internal void SetObjectData(AmiSizeControlToolProxyDef_v1 data)
        {
            action = data.action;
        }
    }
}
