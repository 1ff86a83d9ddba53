/*
 * Sealed part-component definition for redline parts. It fixes the relationship type to the
 * redline constant, uses the identity matrix as its transform, and creates RedlineComponent
 * evaluations, which its GetEvaluation casts back to IRedlineComponent.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio {
  [Serializable]
  [LightweightAttribute]
  public sealed class RedlineComponentDef : PartComponentBaseDef, IRedlineComponentDef {
    public RedlineComponentDef(IRedlinePartDef parent, IMoniker<IEvaluation> source) : base(parent, source) { }

    RedlineComponentDef(RedlineComponentDef other) : base(other) { }

    protected override string SourceRelationshipType {
      get { return DocumentRelationshipType.RedlineComponent; }
    }

    public override Matrix Transform {
      get { return Matrix.Identity; }
    }

    new public IRedlineComponent GetEvaluation(IEvalContext context) {
      return (IRedlineComponent)base.GetEvaluation(context);
    }

    public sealed override IEvaluation CreateEvaluation(IEvalContext context) {
      return new RedlineComponent(context, this);
    }

    public sealed override IDefinition Clone() {
      // Copies through the private copy constructor, which passes the original along the
      // base(other) chain.
      return new RedlineComponentDef(this);
    }

    internal RedlineComponentDef(IDeserializationProxy proxy) : base(proxy) { }

    public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
      base.GetObjectData(info, context);

      // This SetType call comes last in the GetObjectData chain, after the calls in every base
      // class.
      DeserializationProxy.SetType(info, typeof(RedlineComponentDef_v1));
    }

    internal void SetObjectData(RedlineComponentDef_v1 data) { }
  }
}
