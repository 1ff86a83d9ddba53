/*
 * Defines the equal-length kind of sketch constraint proxy definition. It adds no data of its own
 * and passes ConstraintType.constraintEqualLength to SketchConstraintProxyDef. CreateEvaluation
 * builds an EqualLengthConstraintProxy and, when no DCMHelper is set, pairs it with a DCM
 * constraint proxy of type EqualLength. Serialization hands off to the base and then records the
 * versioned _v1 data class as the stored type.
 */
using System;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio.Sketch
{
    [Serializable]
    public class EqualLengthConstraintProxyDef : SketchConstraintProxyDef, IEqualLengthConstraintProxyDef, ISketchConstraintProxyDef, IGenericConstraintProxyDef, IGenericDCMProxyDef, IDefinition, ICloneable, IDefinitionWithUpdate, ILinkedListNode<IDefinitionWithUpdate>, ISerializable
    {
        public EqualLengthConstraintProxyDef(IDatumDef parent, IDatum possibleDatumOcc, IList<SketchSelection> inputSelections)
            : base(parent, possibleDatumOcc, inputSelections, ConstraintType.constraintEqualLength)
        {
        }

        protected EqualLengthConstraintProxyDef(EqualLengthConstraintProxyDef other)
            : base(other)
        {
        }

        /// <summary>
        /// Clone goes through the protected copy constructor, so the copy is still an
        /// EqualLengthConstraintProxyDef and the base copies the shared state.
        /// </summary>
        public override IDefinition Clone() => new EqualLengthConstraintProxyDef(this);

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            EqualLengthConstraintProxy equalLengthConstraintProxy = new EqualLengthConstraintProxy(context, this);
            // A DCMConstraintProxy is created only when DCMHelper is null. It uses the DCM
            // provider looked up for the new evaluation and is registered with it in
            // DCMDataManagerBase; otherwise the evaluation is returned without that pairing.
            if (DCMHelper == null)
                DCMDataManagerBase.Instance.AddProxyRelationship((IGenericDCMProxy)new DCMConstraintProxy(DCMProviderManager.Instance.GetDcmProvider((IGenericSCProxy)equalLengthConstraintProxy).GetDCMProvider, DCMConstraintType.EqualLength), (IGenericSCProxy)equalLengthConstraintProxy);
            return (IEvaluation)equalLengthConstraintProxy;
        }

        public EqualLengthConstraintProxyDef(IDeserializationProxy proxy)
          : base(proxy)
        {
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // This runs after the base data is written, so the type recorded is the _v1 data
            // class, which is the type SetObjectData below accepts.
            DeserializationProxy.SetType(info, typeof(EqualLengthConstraintProxyDef_v1));
        }

        internal void SetObjectData(EqualLengthConstraintProxyDef_v1 data)
        {
            _ = RuntimeHelper.IsStandalone;
        }
    }
}
