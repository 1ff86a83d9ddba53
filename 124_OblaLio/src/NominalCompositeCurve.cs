using OblaLio.Geometry;
using System.Collections.Generic;
using Base;

namespace OblaLio
{
    /// <summary>
    /// Implementation of a INominalCompositeCurve
    /// </summary>
    public class NominalCompositeCurve : Evaluation, INominalCompositeCurve
    {
        /// <summary>
        /// Create a INominalCompositeCurve given an evaluation parent and a set of concatenated evals. 
        /// </summary>
        /// <param name="parent">The parent of the new evaluation.  This cannot be null.</param>
        /// <param name="evaluationsCurve">The definining trimmed curve with state data</param>
        public static INominalCompositeCurve Create(IEvaluation parent, EvaluationsCurve evaluationsCurve)
        {
            Argument.IsNotNull("parent", parent);
            IList<IMoniker<IEvaluation>> monikers = new List<IMoniker<IEvaluation>>();

            // With no defining evaluations, the definition gets an empty moniker list instead of
            // failing.
            if (evaluationsCurve.DefiningEvaluations != null)
            {
                foreach (IEvaluation evaluation in evaluationsCurve.DefiningEvaluations)
                {
                    // Occurrences are mapped back to their master, so the stored monikers always
                    // name master evaluations and not instanced copies. The cast assumes the
                    // master implements IHasMoniker<IEvaluation>.
                    IEvaluation master = Occurrence.GetMaster<IEvaluation>(evaluation);
                    monikers.Add(((IHasMoniker<IEvaluation>)master).Moniker);
                }
            }
            
            NominalCompositeCurveDef definingResults = new NominalCompositeCurveDef(parent.Definition, monikers, evaluationsCurve.Start, evaluationsCurve.End);
            
            // The evaluation is obtained through the definition in the parent's context instead of
            // being constructed here.
            return definingResults.GetEvaluation(parent.Context);
        }

        protected internal NominalCompositeCurve(IEvalContext context, INominalCompositeCurveDef def) : base(context, def)
        {
        }

        public ITrimmedCurve TrimmedCurve
        {
            get 
            {
                // Passes on null when no EvaluationsCurve is available.
                if (this.EvaluationsCurve == null)
                    return null;

                return this.EvaluationsCurve.TrimmedCurve;
            }
        }

        public ITrimmedCurve FullCurve
        {
            get
            {
                if (this.EvaluationsCurve == null)
                    return null;

                return this.EvaluationsCurve.FullCurve;
            }
        }

        private EvaluationsCurve evaluationsCurve;
        public EvaluationsCurve EvaluationsCurve
        {
            get
            {
                if (this.evaluationsCurve == null)
                {
                    // Built lazily from the sources that resolve right now. It is kept until
                    // Update clears it, so later source changes are not seen before then.
                    this.evaluationsCurve = OblaLio.EvaluationsCurve.Create(this.DefiningEvaluations, this.Definition.Start, this.Definition.End, false);
                }

                return this.evaluationsCurve;
            }
        }

        private ICollection<IEvaluation> GetEvaluations(ICollection<IMoniker<IEvaluation>> monikers)
        {
            //If there is an evaluation behind the target moniker, this call will return the evaluation.
            //If the moniker does not resolve any evaluations, or if the moniker is deleted, then this
            //will return a null result.
            IList<IEvaluation> results = new List<IEvaluation>();

            foreach (IMoniker<IEvaluation> trimmedCurveMoniker in Definition.TrimmedCurveMonikers)
            {
                if (trimmedCurveMoniker != null)
                {
                    IEvaluation trimmedCurve = trimmedCurveMoniker.Resolve(this.Context);
                    // Unresolved or deleted sources are left out, so the result can be shorter
                    // than the moniker list. The cast assumes every resolved evaluation implements
                    // IDeleteStateProvider.
                    if (trimmedCurve != null && ((IDeleteStateProvider)trimmedCurve).IsDeleted == false)
                        results.Add(trimmedCurve);
                }
            }

            return results;
        }
        /// <summary>
        /// Calls to GetEvaluation will return the evaluation requested by the target Moniker in this evaluations context.
        /// This call will return the evaluation based on the current context for monikers that request the same path 
        /// segments as the target moniker.
        /// If GetEvaluation cannot resolve the moniker in the current context, or if the evaluation this moniker is 
        /// targeting is deleted, this call will return null.
        /// </summary>
        public ICollection<IEvaluation> DefiningEvaluations
        {
            get
            {
                // Resolved again into a new list on every access, so results reflect the current
                // context and deletions.
                return GetEvaluations(Definition.TrimmedCurveMonikers);
            }
        }

        /// <summary>
        /// Get the moniker targeting this curve, as seen from a different evaluation context.
        /// This is useful when getting a moniker to retrieve from a AssemblyContext, when the
        /// content should be authored in a PartContext.
        /// </summary>
        /// <param name="sourceContext">The context in which this moniker should retrieve this curve.</param>
        /// <returns>The moniker targeting this curve, as seen from the argument context.</returns>
        public IMoniker<INominalCompositeCurve> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<INominalCompositeCurve>(sourceContext);
        }

        /// <summary>
        /// Get the moniker targeting this evaluation in the current context.
        /// </summary>
        public IMoniker<INominalCompositeCurve> Moniker
        {
            get
            {
                return GetMoniker<INominalCompositeCurve>(this.Context);
            }
        }

        /// <summary>
        /// The defining INominalCompositeCurveDef of this curve, which determines
        /// the way this curve is updated from its defining trimmed curves.
        /// </summary>
        public new INominalCompositeCurveDef Definition
        {
            get { return (INominalCompositeCurveDef)base.Definition; }
        }
        /// <summary>
        /// Gets or sets the evaluation that owns this evaluation
        /// When setting, this evaluation is first removed from the current parent,
        /// if one is set, and then added to its parent's Children.
        /// </summary>
        public new IEvaluation Parent
        {
            get { return base.Parent; }
            set { base.Parent = value;}
        }

        /// <summary>
        /// Update the given update state.
        /// </summary>
        /// <param name="state">The update state.</param>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // Each source's update state is added so that a change in any source counts as a
            // change of this curve. Only sources that currently resolve are included.
            foreach (IEvaluation evaluation in DefiningEvaluations)
            {
                state.AddState(evaluation.UpdateState);
            }
        }

        /// <summary>
        /// Causes a recalculation of the INominalCompositeCurve.
        /// </summary>
        public new void Update()
        {
            base.Update();
            // Dropping the cached curve after the base update makes the next access rebuild it
            // from the current sources.
            this.evaluationsCurve = null;
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Assumes the instance is an ITransformInstance; any other instance kind throws
            // InvalidCastException.
            return new NominalCompositeCurveOcc((ITransformInstance)instance, this);
        }
    }
}
