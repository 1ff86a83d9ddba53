/*
 * Presents an evaluation pattern member as an occurrence inside a transform instance, built on
 * TransformOcc. Most members take the base Original, Master, Definition or Parent and cast them to
 * the pattern-member interfaces, so the wrapped objects must implement those interfaces or the
 * casts throw. Transform and Evaluations are read from Original, and the Transform and Parent
 * setters throw.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Commands {
    public class EvaluationPatternMemberOcc : TransformOcc, IEvaluationPatternMemberOcc, IEvaluationPatternMember {
        public EvaluationPatternMemberOcc(ITransformInstance instance, IEvaluationPatternMember original)
            : base(instance, original) { }

        #region IEvaluationPatternMember Members

        /// <summary>
        /// Hides the untyped base property behind a cast, so a wrapped original that is not an
        /// IEvaluationPatternMember fails here rather than at construction.
        /// </summary>
        public new IEvaluationPatternMember Original {
            get { return (IEvaluationPatternMember)base.Original; }
        }
        public new IEvaluationPatternMember Master {
            get { return (IEvaluationPatternMember)base.Master; }
        }
        /// <summary>
        /// Callers that hold only the base-member interfaces get the same base objects through
        /// these explicit implementations.
        /// </summary>
        IPatternMemberBase IPatternMemberBaseOcc.Original  {
            get { return (IPatternMemberBase)base.Original; }
        }
        IPatternMemberBase IPatternMemberBaseOcc.Master {
            get { return (IPatternMemberBase)base.Master; }
        }

        IPatternMemberBase IOccurrence<IPatternMemberBase>.Original {
            get { return (IPatternMemberBase)base.Original; }
        }
        IPatternMemberBase IOccurrence<IPatternMemberBase>.Master {
            get { return (IPatternMemberBase)base.Master; }
        }
        /// <summary>
        /// Goes through the typed Parent, so the pattern is the enclosing evaluation pattern
        /// occurrence.
        /// </summary>
        IPatternBase IPatternMemberBase.Pattern {
            get { return this.Parent; }
        }
        public Matrix Transform {
            // The original's transform is returned as it is; no instance transform is combined
            // here.
            get { return ((IPatternMemberBase)this.Original).Transform; }
            set { throw Error.NotImplementedException(this); }
        }
        /// <summary>
        /// Uses the caller's context, while Moniker below uses this occurrence's own Context.
        /// </summary>
        public IMoniker<IEvaluationPatternMember> GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<IEvaluationPatternMember>(sourceContext);
        }
        public IMoniker<IEvaluationPatternMember> Moniker {
            get { return this.GetMoniker<IEvaluationPatternMember>(this.Context); }
        }

        public new IEvaluationPatternMemberDef Definition {
            get { return (IEvaluationPatternMemberDef)base.Definition; }
        }
        public new IEvaluationPattern Parent {
            get { return (IEvaluationPattern)base.Parent; }
            set { throw ErrorNotSupported; }
        }
        public IList<IEvaluation> Evaluations {
            // Each read asks GetOccurrences to map the original's evaluations into this
            // occurrence's context.
            get { return GetOccurrences(Original.Evaluations); }
        }
        #endregion
        /// <summary>
        /// The new occurrence wraps this one as its original, so the instance passed in must be an
        /// ITransformInstance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) {
            return new EvaluationPatternMemberOcc((ITransformInstance)instance, this);
        }
        /// <summary>
        /// Delegates to Master through this occurrence's transform from the master, then the
        /// caller's transform.
        /// </summary>
        Box IBounded.GetBoundingBox(Matrix transform) {
            return ((IBounded)Master).GetBoundingBox(transform * TransformFromMaster);
        }
    }
}
