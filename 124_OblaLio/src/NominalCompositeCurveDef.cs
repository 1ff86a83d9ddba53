/*
 * Holds a composite curve definition as an array of curve monikers plus a start and an end
 * parameter, and creates a NominalCompositeCurve evaluation from itself. Update succeeds only when
 * the base update succeeds and every moniker resolves in the owning document. For serialization,
 * GetObjectData writes the monikers, start and end and tags the data as
 * NominalCompositeCurveDef_v1. SetObjectData later reads those values back from that type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Serialization;
using OblaLio.Geometry;

namespace OblaLio
{
    [Serializable]
    public class NominalCompositeCurveDef : DefinitionWithUpdate, ILinkedListNode<IDefinitionWithUpdate>, INominalCompositeCurveDef, ISerializable
    {
        private IMoniker<IEvaluation>[] trimmedCurveMonikers;
        private double start;
        private double end;

        public NominalCompositeCurveDef(IDefinition parent, IList<IMoniker<IEvaluation>> monikers, double start, double end) : base(parent)
        {
            // ToArray copies the caller's list, so later changes to that list do not reach this
            // definition.
            trimmedCurveMonikers = monikers.ToArray<IMoniker<IEvaluation>>();
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// The array is exposed as an IList, which is fixed size, so Add or Remove on it throws
        /// NotSupportedException.
        /// </summary>
        public IList<IMoniker<IEvaluation>> TrimmedCurveMonikers { get { return trimmedCurveMonikers; } }

        public double Start { get { return start; } }

        public double End { get { return end; } }
        protected NominalCompositeCurveDef(NominalCompositeCurveDef other) : base(other)
        {
            // The clone reuses the same array instance, so replacing an element through either
            // definition is seen by both.
            trimmedCurveMonikers = other.trimmedCurveMonikers;
            start = other.start;
            end = other.end;
        }

        public INominalCompositeCurve GetEvaluation(IEvalContext context)
        {
            return (INominalCompositeCurve)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new NominalCompositeCurve(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new NominalCompositeCurveDef(this);
        }

        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Returns false at the first moniker that cannot be resolved. An empty moniker array
        /// passes whenever the base update passes.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
                return false;

            foreach (IMoniker<IEvaluation> trimmedCurveMoniker in trimmedCurveMonikers)
            {
                if (!trimmedCurveMoniker.IsResolvable(this.Document, this))
                    return false;                
            }
            return true;
        }


        /// <summary>
        /// Fields keep their defaults here until SetObjectData supplies the saved values.
        /// </summary>
        protected internal NominalCompositeCurveDef(IDeserializationProxy proxy) : base(proxy) { }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("trimmedCurveMonikers", trimmedCurveMonikers);
            info.AddValue("start", start);
            info.AddValue("end", end);
            // Tags the stream so deserialization builds a NominalCompositeCurveDef_v1, whose
            // fields SetObjectData then copies.
            DeserializationProxy.SetType(info, typeof(NominalCompositeCurveDef_v1));
        }

        internal void SetObjectData(NominalCompositeCurveDef_v1 data)
        {
            // An empty saved array leaves all three fields, including start and end, at their
            // current values.
            if (data.trimmedCurveMonikers.Length == 0)
                return;
            trimmedCurveMonikers = data.trimmedCurveMonikers;
            start = data.start;
            end = data.end;
        }
    }
}
