/*
 * Gives InstanceDef a GetEvaluation typed as ITransformInstance and tags its serialized data with
 * TransformInstanceDef_v1. Every constructor passes straight through to InstanceDef.
 */
using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio {
  [Serializable]
  abstract public class TransformInstanceDef : InstanceDef, ITransformInstanceDef {
    public TransformInstanceDef(IDefinition parent, IMoniker<IEvaluation> source) : base(parent, source) { }
    public TransformInstanceDef(IDefinition parent, IMoniker<IEvaluation> source, ObjectId? transformObjectId) : base(parent, source, transformObjectId) { }
    protected TransformInstanceDef(TransformInstanceDef other) : base(other) { }

    new public ITransformInstance GetEvaluation(IEvalContext context) {
      // The cast throws InvalidCastException if the base evaluation does not implement
      // ITransformInstance.
      return (ITransformInstance)base.GetEvaluation(context);
    }

    protected internal TransformInstanceDef(IDeserializationProxy proxy) : base(proxy) { }

    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);

      DeserializationProxy.SetType(info, typeof(TransformInstanceDef_v1));
    }

    internal void SetObjectData(TransformInstanceDef_v1 data) { }

  }
}
