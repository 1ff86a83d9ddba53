/*
 * Represents one transformed copy inside a pattern. Its definition stores a transform and monikers
 * to the patterned evaluations, and those monikers are resolved against this member's context
 * whenever they are needed. Create builds such a definition from the parent pattern's definition
 * and gets the evaluation in the parent's context. Bounds and occurrences are then derived from
 * the resolved evaluations.
 */
namespace OblaLio.Commands
{
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using System.Collections.Generic;
    public class EvaluationPatternMember : Evaluation, IEvaluationPatternMember
    {
        public static IEvaluationPatternMember Create(IEvaluationPattern parent, Matrix transform, IList<IEvaluation> Evaluations)
        {
            // Null evaluations become null monikers, so positions in the list are preserved.
            var includedBodyMonikers = ListHelper.ConvertAll<IEvaluation, IMoniker<IEvaluation>>(Evaluations, (x) => x?.Moniker);
            EvaluationPatternMemberDef definition = new EvaluationPatternMemberDef(parent.Definition, transform, includedBodyMonikers);
            // The member is obtained through the definition in the parent's context rather than
            // constructed here directly.
            return definition.GetEvaluation(parent.Context) ;
        }
        protected internal EvaluationPatternMember(IEvalContext context, IEvaluationPatternMemberDef def) : base(context, def)
        {
        }

        public IPatternBase Pattern => Parent;

        public Matrix Transform
        {
            // The transform lives on the definition, so setting it changes the stored definition
            // rather than a field of this object.
            get { return Definition.Transform; }
            set { Definition.Transform = value; }
        }
        public IMoniker<IEvaluationPatternMember> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEvaluationPatternMember>(sourceContext);
        }

        public IMoniker<IEvaluationPatternMember> Moniker => GetMoniker<IEvaluationPatternMember>(Context);

        public new IEvaluationPatternMemberDef Definition => (IEvaluationPatternMemberDef)base.Definition;

        public new IEvaluationPattern Parent
        {
            get
            {
                return (IEvaluationPattern)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }
        public IList<IEvaluation> Evaluations
        {
            get
            {
                // With no stored monikers, nothing is resolved and the shared empty list is
                // returned.
                if (Definition.PatternedEvaluationMonikers.Count == 0)
                    return EmptyList<IEvaluation>.Default;

                var context = Context;
                return ListHelper.ConvertAll<IMoniker<IEvaluation>, IEvaluation>(Definition.PatternedEvaluationMonikers,
                    (EvaluationMoniker) => EvaluationMoniker?.Resolve(context));
            }
        }

        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        public new void Update()
        {
            base.Update();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, or the cast throws InvalidCastException.
            return new EvaluationPatternMemberOcc((ITransformInstance)instance, this);
        }

        Box IBounded.GetBoundingBox(Matrix transform)
        {
            Box retval = new Box();
            foreach (var evaluation in Evaluations)
            {
                // Null and deleted evaluations are skipped, and ones that are not IBounded add
                // nothing, so with none left the default Box is returned.
                if (evaluation == null || evaluation.IsDeleted) continue;
                if (evaluation is IBounded bodyIf3d)
                {
                    retval += bodyIf3d.GetBoundingBox(transform);
                }
            }

            return retval;
        }
    }
}
