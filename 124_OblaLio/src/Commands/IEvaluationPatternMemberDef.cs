/*
 * Declares a pattern member's definition: GetEvaluation yields the member for a context, beside
 * monikers of the patterned evaluations and a settable transform matrix.
 */
using System.Collections.Generic;

namespace OblaLio.Commands
{
    using Geometry;
    using OblaLio;

    public interface IEvaluationPatternMemberDef : IDefinition
    {
        new IEvaluationPatternMember GetEvaluation(IEvalContext context);
        IList<IMoniker<IEvaluation>> PatternedEvaluationMonikers { get; }
        Matrix Transform { get; set;}
    }
}
