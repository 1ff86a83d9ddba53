/*
 * Defines a sketch pattern that holds an optional center moniker and a list of constraint
 * monikers, and produces SSEvaluationPattern evaluations from itself. Update runs the base check
 * first and then requires every stored moniker to resolve in the current document before it
 * reports success. Both property setters call Backup before the field is replaced, and only when
 * the new reference differs from the old one. Persistence writes the two fields and tags the data
 * with SSEvaluationPatternDef_v1, which SetObjectData later reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Serialization;
using System.Runtime.Serialization;

namespace OblaLio.Sketch
{
    [Serializable]
    public class SSEvaluationPatternDef : EvaluationPatternDef, ISSEvaluationPatternDef
    {
        private System.Collections.Generic.IList<IMoniker<IEvaluation>> constraintMonikers;
        private IMoniker<IEvaluation> centerMoniker;

        /// <summary>
        /// The constraint moniker list is left null here, and Update treats a null list as having
        /// no constraints.
        /// </summary>
        public SSEvaluationPatternDef(IDefinition parent, IMoniker<IEvaluation> centerMoniker)
            : base(parent)
        {
            this.centerMoniker = centerMoniker;
        }

        /// <summary>
        /// Copies references only, so the clone and the source share the same constraint moniker
        /// list object.
        /// </summary>
        protected SSEvaluationPatternDef(SSEvaluationPatternDef other)
            : base(other)
        {
            this.constraintMonikers = other.constraintMonikers;
            this.centerMoniker = other.centerMoniker;
        }

        #region Evaluation related code

        /// <summary>
        /// Hides the base GetEvaluation with a typed version; the cast holds because
        /// CreateEvaluation builds an SSEvaluationPattern, and any other result would throw
        /// InvalidCastException.
        /// </summary>
        public new ISSEvaluationPattern GetEvaluation(IEvalContext context)
        {
            return (ISSEvaluationPattern) base.GetEvaluation(context);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return (IEvaluation) new SSEvaluationPattern(context, (ISSEvaluationPatternDef) this);
        }

        /// <summary>
        /// Sealed, so derived definitions cannot supply their own clone and a clone of them is
        /// always this exact type.
        /// </summary>
        public sealed override IDefinition Clone()
        {
            return (IDefinition) new SSEvaluationPatternDef(this);
        }

        /// <summary>
        /// With a null or empty constraint list the method returns true straight after the base
        /// check, so the center moniker is only tested when at least one constraint exists.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
                return false;
            if (this.constraintMonikers == null || !this.constraintMonikers.Any<IMoniker<IEvaluation>>())
                return true;
            if (this.centerMoniker is not null && !this.centerMoniker.IsResolvable(this.Document, (IDefinition)null))
                return false;
            foreach (IMoniker<IEvaluation> constraintMoniker in (IEnumerable<IMoniker<IEvaluation>>)this.constraintMonikers)
            {
                if (!constraintMoniker.IsResolvable(this.Document, (IDefinition)null))
                    return false;
            }
            return true;
        }

        #endregion

        public System.Collections.Generic.IList<IMoniker<IEvaluation>> ConstraintProxyMonikers
        {
            get => this.constraintMonikers;
            set
            {
                if (this.constraintMonikers == value)
                    return;
                this.Backup();
                this.constraintMonikers = value;
            }
        }

        public IMoniker<IEvaluation> CenterMoniker
        {
            get => this.centerMoniker;
            set
            {
                if (this.centerMoniker == value)
                    return;
                this.Backup();
                this.centerMoniker = value;
            }
        }

        #region Serialization

        /// <summary>
        /// Fields stay unset here; SetObjectData fills them from the SSEvaluationPatternDef_v1
        /// record.
        /// </summary>
        protected internal SSEvaluationPatternDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(constraintMonikers), (object)this.constraintMonikers);
            info.AddValue("centerMonikers", (object)this.centerMoniker);
            // Marks the stored data so that deserialization goes through SSEvaluationPatternDef_v1
            // rather than this class.
            DeserializationProxy.SetType(info, typeof(SSEvaluationPatternDef_v1));
        }

        internal void SetObjectData(SSEvaluationPatternDef_v1 data)
        {
          this.constraintMonikers = data.constraintMonikers;
          this.centerMoniker = data.centerMoniker;
        }

        #endregion
    }

}
