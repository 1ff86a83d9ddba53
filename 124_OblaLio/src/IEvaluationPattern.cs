/*
 * Evaluated pattern under a pattern container. It holds an ordered list of members and a
 * collection of all evaluations it covers, and carries cutout pattern info and a lightweight flag.
 * A definition backs it, and a typed moniker addresses it.
 */
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IEvaluationPattern : IPatternBase, IHasMoniker<IEvaluationPattern> {
        IMoniker<IEvaluationPattern> Moniker { get; }
        IMoniker<IEvaluationPattern> GetTargetMoniker(IEvalContext sourceContext);
        IEvaluationPatternDef Definition { get; }
        new IPatternContainer Parent { get; set; }
        IList<IEvaluationPatternMember> Members { get; }
        System.Collections.Generic.ICollection<IEvaluation> AllEvaluations { get; }
        CutoutPatternInfo CutoutPatternInfo { get; }
        /// <summary>
        /// The interface declares no setter for CutoutPatternInfo, so this method is the member it
        /// offers for bringing that value up to date.
        /// </summary>
        void RefreshCutoutPatternInfo();
        bool IsLightweight { get; set; }
    }
}
