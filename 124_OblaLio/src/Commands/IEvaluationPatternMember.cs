/*
 * Declares the evaluation of one pattern member: a moniker typed to this interface, which hides
 * the inherited one, its definition, and the list of evaluations the member holds.
 */
using System.Collections.Generic;

namespace OblaLio.Commands
{
    using Geometry;
    using OblaLio;

    public interface IEvaluationPatternMember : IPatternMemberBase, IBounded, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        new IMoniker<IEvaluationPatternMember> Moniker { get; }
        IMoniker<IEvaluationPatternMember> GetTargetMoniker(IEvalContext sourceContext);
        IEvaluationPatternMemberDef Definition { get; }
        IList<IEvaluation> Evaluations { get; }
    }
}
