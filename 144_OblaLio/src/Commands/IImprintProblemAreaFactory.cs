using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes the problem areas the imprint search finds, of the type its user (the imprint tool,
    /// the scripting command) works with.
    /// </summary>
    public interface IImprintProblemAreaFactory
    {
        /// <summary>An area of a curve of the bodies to imprint onto the targets.</summary>
        IImprintProblemArea CreateImprintCurveProblemArea(ICollection<IEvaluation> bodies, ITrimmedCurve curve, ICollection<IEvaluation> targetEvals, double imprintTolerance);

        /// <summary>An area of a point of the bodies to imprint onto the targets.</summary>
        IImprintProblemArea CreateImprintPointProblemArea(ICollection<IEvaluation> bodies, Point3D point, ICollection<IEvaluation> targetEvals, double imprintTolerance);
    }
}
