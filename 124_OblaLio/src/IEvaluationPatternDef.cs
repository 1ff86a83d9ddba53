/*
 * Pattern definition holding a settable PatternBase and lightweight flag, and returning an
 * IEvaluationPattern for a context.
 */
namespace OblaLio{
    public partial interface IEvaluationPatternDef : IDefinition {
        bool IsLightweight { get; set; }
        PatternBase PatternBase { get; set; }
        new IEvaluationPattern GetEvaluation(IEvalContext context);
    }
}
