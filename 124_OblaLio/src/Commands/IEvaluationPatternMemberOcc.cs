namespace OblaLio.Commands
{
    using Geometry;
    using OblaLio;

    /// <summary>
    /// This an occurrence type for standard geometry patterns, mirrors, etc. 
    /// </summary>
    public interface IEvaluationPatternMemberOcc : IEvaluationPatternMember, IOccurrence<IEvaluationPatternMember>, IPatternMemberBaseOcc, IEvaluationOcc
    {
        /// <summary>
        /// These redeclarations narrow Original and Master to the pattern-member type.
        /// </summary>
        new IEvaluationPatternMember Original { get; }
        new IEvaluationPatternMember Master { get; }
    }
}
