/*
 * Occurrence of an evaluation pattern that redeclares Original and Master so both are typed as
 * IEvaluationPattern.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IEvaluationPatternOcc : IEvaluationPattern, IOccurrence<IEvaluationPattern>, IPatternBaseOcc{
        new IEvaluationPattern Original { get; }
        new IEvaluationPattern Master { get; }
    }
}
