/*
 * Holds a one-dimensional pattern constraint in a sketch: a step vector, a count, and the
 * persistent id of the evaluation pattern whose members it positions. Setting Vector backs up
 * state, then rewrites the transform of each child member of that pattern so that member n sits n
 * steps along the vector. CreateEvaluation builds a OneDPatternConstraintProxy and, when no
 * DCMHelper exists, pairs it with a DCM one-D pattern proxy. The three fields are written by
 * GetObjectData under fixed keys and restored from the _v1 data class in SetObjectData.
 */
using System;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio.Sketch
{
    [Serializable]
    public class OneDPatternConstraintProxyDef : SketchConstraintProxyDef, IOneDPatternConstraintProxyDef, IPatternConstraintProxyDef, ISketchConstraintProxyDef, IGenericConstraintProxyDef, IGenericDCMProxyDef, IDefinition, ICloneable, IDefinitionWithUpdate, ILinkedListNode<IDefinitionWithUpdate>, ISerializable, IDeserializationCallback
    {
        /// <summary>
        /// Step between consecutive pattern members; member n is translated by n times this vector.
        /// </summary>
        private Vector vector;
        /// <summary>
        /// Stored and serialized alongside vector; after construction, only the CountX setter
        /// changes it.
        /// </summary>
        private int countX;
        /// <summary>
        /// Only the pattern's PersistentId is kept, not the definition itself; the Vector setter
        /// resolves it through the Document each time it runs.
        /// </summary>
        private PersistentId ssEvaluationPattern;

        public OneDPatternConstraintProxyDef(
          IDatumDef parent,
          IDatum possibleDatumOcc,
          IList<SketchSelection> inputSelections,
          ISSEvaluationPatternDef patternDef,
          double inputDimensionValue,
          Vector vector,
          int countX)
          : base(parent, possibleDatumOcc, inputSelections, ConstraintType.constraintPatterned)
        {
            this.vector = vector;
            this.countX = countX;
            // The pattern definition is read here only for its id.
            this.ssEvaluationPattern = ((IDefinition)patternDef).PersistentId;
        }

        protected OneDPatternConstraintProxyDef(OneDPatternConstraintProxyDef other)
          : base(other)
        {
            this.vector = other.vector;
            this.countX = other.countX;
            this.ssEvaluationPattern = other.ssEvaluationPattern;
        }

        public override IDefinition Clone() => new OneDPatternConstraintProxyDef(this);

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            OneDPatternConstraintProxy patternConstraintProxy = new OneDPatternConstraintProxy(context, this);
            // The registration rule matches other constraint proxies: it happens only when
            // DCMHelper is null. The DCM proxy gets this definition's ConstraintType, which the
            // main constructor sets to constraintPatterned.
            if (DCMHelper == null)
                DCMDataManagerBase.Instance.AddProxyRelationship((IGenericDCMProxy)new DCMOneDPatternProxy(DCMProviderManager.Instance.GetDcmProvider((IGenericSCProxy)patternConstraintProxy).GetDCMProvider, this.ConstraintType), (IGenericSCProxy)patternConstraintProxy);
            return (IEvaluation)patternConstraintProxy;
        }

        public Vector Vector
        {
            get => this.vector;
            set
            {
                // An equal vector returns before Backup runs, so a no-op assignment leaves no
                // backup and does not rewrite any transforms.
                if (this.vector.Equals(value))
                    return;
                this.Backup();
                this.vector = value;
                // The pattern id is mapped to an object id and then to its definition; the order
                // of the returned children decides each member's index.
                IList<IEvaluationPatternMemberDef> children = this.Document.GetDefinition(this.Document.GetObjectId(this.ssEvaluationPattern)).GetChildren<IEvaluationPatternMemberDef>();
                int memberIndex = 0;
                foreach (IEvaluationPatternMemberDef patternMemberDef in (IEnumerable<IEvaluationPatternMemberDef>)children)
                {
                    // Member 0 gets a zero translation; with value (5, 0), member 2 gets a
                    // translation of (10, 0).
                    patternMemberDef.Transform = Matrix.CreateTranslation((double)memberIndex * value);
                    ++memberIndex;
                }
            }
        }

        public int CountX
        {
            get => this.countX;
            set
            {
                // Same guard as Vector: Backup runs only when the count actually changes.
                if (this.countX.Equals(value))
                    return;
                this.Backup();
                this.countX = value;
            }
        }

        public PersistentId PatternId => this.ssEvaluationPattern;

        public OneDPatternConstraintProxyDef(IDeserializationProxy proxy)
          : base(proxy)
        {
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The three fields are stored under the keys vector, countX and ssEvaluationPattern,
            // after the base data and before the type is set.
            info.AddValue("vector", (object)this.vector);
            info.AddValue("countX", this.countX);
            info.AddValue("ssEvaluationPattern", (object)this.ssEvaluationPattern);
            DeserializationProxy.SetType(info, typeof(OneDPatternConstraintProxyDef_v1));
        }

        internal void SetObjectData(OneDPatternConstraintProxyDef_v1 data)
        {
            // Fields are restored directly rather than through the setters, so no Backup runs and
            // no member transforms are recomputed.
            this.vector = data.vector;
            this.countX = data.countX;
            this.ssEvaluationPattern = data.ssEvaluationPattern;
        }

        public new void OnDeserialization(object sender) => base.OnDeserialization(sender);
    }
}
