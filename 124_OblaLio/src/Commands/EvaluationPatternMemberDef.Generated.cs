/*
 * Defines one member of an evaluation pattern: a transform matrix plus an ordered array of links
 * to evaluations, with usage-count bookkeeping on the parent definition. The constructor, Update,
 * Delete and deserialization keep the parent's count in step, so that while the array is non-empty
 * the member holds one count on the parent. Update prunes links that no longer resolve.
 * Serialization writes both fields and reads them back through a versioned proxy type, and
 * OnDeserialization restores the count afterwards.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    [Serializable]
    public class EvaluationPatternMemberDef : DefinitionWithUpdate, IDefinitionWithUpdate, IDefinition, ICloneable, ILinkedListNode<IDefinitionWithUpdate>, IEvaluationPatternMemberDef, ISerializable, IUsageCountUser, IDeserializationCallback
    {
        private Matrix transform;
        private IMoniker<IEvaluation>[] evaluationMonikers;
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

        static EvaluationPatternMemberDef()
        {
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        public EvaluationPatternMemberDef(IDefinition parent, Matrix transform, IList<IMoniker<IEvaluation>> evaluationMonikers)
            : base(parent)
        {
            this.transform = transform;
            this.evaluationMonikers = CollectionHelper.ToArray<IMoniker<IEvaluation>>(evaluationMonikers);
            IncrementUsages();
        }

        protected EvaluationPatternMemberDef(EvaluationPatternMemberDef other)
            : base(other)
        {
            transform = other.transform;
            // The clone shares the same array object; Update and SetObjectData replace the array
            // rather than writing into it, so neither copy alters the other's links.
            evaluationMonikers = other.evaluationMonikers;
        }

        /// <summary>
        /// Leaves both fields unset; SetObjectData fills them and must run before
        /// OnDeserialization, otherwise the null array makes IncrementUsages do nothing.
        /// </summary>
        protected internal EvaluationPatternMemberDef(OblaLio.Serialization.IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public IList<IMoniker<IEvaluation>> PatternedEvaluationMonikers
        {
            // Both link properties return a read-only view of the current array, so callers cannot
            // alter its slots.
            get { return Array.AsReadOnly(evaluationMonikers); }
        }

        public Matrix Transform
        {
            get { return transform; }
            set
            {
                // Equal values return before Backup, so assigning the current matrix records
                // nothing.
                if (transform == value)
                {
                    return;
                }

                Backup();
                transform = value;
            }
        }

        public IList<IMoniker<IEvaluation>> Evaluations
        {
            get { return Array.AsReadOnly(evaluationMonikers); }
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        public void Delete()
        {
            // Releases this member's count on the parent before the base deletion runs.
            DecrementUsages();
            base.Delete();
        }

        public IEvaluationPatternMember GetEvaluation(IEvalContext context)
        {
            return (IEvaluationPatternMember)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new EvaluationPatternMember(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new EvaluationPatternMemberDef(this);
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override bool Update()
        {
            // When the base update fails, the links are left untouched and false is returned.
            if (!base.Update())
            {
                return false;
            }

            List<IMoniker<IEvaluation>> validMonikers = new List<IMoniker<IEvaluation>>();
            foreach (IMoniker<IEvaluation> moniker in evaluationMonikers)
            {
                INominalEdgeDef nominalEdgeDef;
                // A link is kept only if it resolves directly from this definition and does not
                // name a nominal edge definition; all other links are dropped. A null link (an
                // item Create had no evaluation for) is kept, so every slot keeps its position.
                if (moniker == null || (moniker.IsDirectlyResolvable(Document, this) && !Definition.TryGetDefinition<INominalEdgeDef>(Document, moniker, out nominalEdgeDef)))
                {
                    validMonikers.Add(moniker);
                }
            }

            // Only a shrink triggers a change. Decrementing before the swap and incrementing after
            // keeps the parent count balanced: with three links and one dropped, the net change is
            // zero, but if all links drop, the increment is skipped and the parent loses this
            // member's count.
            if (validMonikers.Count != evaluationMonikers.Length)
            {
                Backup();
                DecrementUsages();
                evaluationMonikers = validMonikers.ToArray();
                IncrementUsages();
            }

            return true;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("transform", transform);
            info.AddValue("evaluationMonikers", evaluationMonikers);
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.EvaluationPatternMemberDef_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.EvaluationPatternMemberDef_v1 data)
        {
            transform = data.transform;
            evaluationMonikers = data.evaluationMonikers;
        }

        /// <summary>
        /// Adds one count for the whole member, not one per link, and only when at least one link
        /// exists.
        /// </summary>
        public void IncrementUsages()
        {
            if (evaluationMonikers != null && evaluationMonikers.Length != 0)
            {
                (GetParent<IDefinition>() as IUsageCount).Increment();
            }
        }

        public void DecrementUsages()
        {
            if (evaluationMonikers != null && evaluationMonikers.Length != 0)
            {
                (GetParent<IDefinition>() as IUsageCount)?.Decrement();
            }
        }

        public void OnDeserialization(object sender)
        {
            IncrementUsages();
        }
    }
}
