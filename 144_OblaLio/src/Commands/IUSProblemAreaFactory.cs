using System.Collections.Generic;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes the problem areas the unshare search finds (shared faces, edges, vertices and named
    /// selections forced to share), of the type its user (the unshare tool, the scripting
    /// command) works with.
    /// </summary>
    public interface IUSProblemAreaFactory
    {
        /// <summary>An area of a shared face.</summary>
        ISharedFaceProblemArea CreateSharedFaceProblemArea(ICollection<IEvaluation> evals, double imprintTolerance);

        /// <summary>An area of a shared face, drawn with the given rendering.</summary>
        ISharedFaceProblemArea CreateSharedFaceProblemArea(ICollection<IEvaluation> evals, IFaceRendering faceRendering, double imprintTolerance);

        /// <summary>An area of a shared edge.</summary>
        ISharedEdgeProblemArea CreateSharedEdgeProblemArea(ICollection<IEvaluation> evals, double imprintTolerance);

        /// <summary>An area of a shared vertex.</summary>
        ISharedVertexProblemArea CreateSharedVertexProblemArea(ICollection<IEvaluation> evals, double imprintTolerance);

        /// <summary>An area of a named selection forced to share.</summary>
        IForceShareNSProblemArea CreateForceShareProblemArea(ICollection<IEvaluation> evals, string name);
    }
}
