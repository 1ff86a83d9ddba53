using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// A problem area of the imprint fix: a curve or point of some objects (the evaluations) that
    /// is to be imprinted onto other objects (the targets) within a tolerance.
    /// </summary>
    public interface IImprintProblemArea
    {
        /// <summary>The objects the curve or point belongs to.</summary>
        ICollection<IEvaluation> Evals { get; }

        /// <summary>The objects the curve or point is imprinted onto.</summary>
        ICollection<IEvaluation> TargetEvals { get; }

        /// <summary>The distance within which the curve or point counts as lying on a target.</summary>
        double ImprintTolerance { get; }

        /// <summary>Whether the area has been fixed.</summary>
        bool IsFixed { get; set; }

        /// <summary>Maps the evaluations and targets to the objects they became, by the id table of a change.</summary>
        void UpdateProblemArea(Dictionary<int, List<IEvaluation>> idToEvalsInfo);
    }
}
