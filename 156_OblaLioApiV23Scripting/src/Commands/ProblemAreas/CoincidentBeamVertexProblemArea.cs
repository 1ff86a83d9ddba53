/*
 * Exposes a CoincidentBeamVertexInfo to scripts as a ProblemArea. The evaluations are wrapped as
 * doc objects and passed to the base class, while Info keeps the underlying record and is marked
 * with UsageFilter.None. Faces, Edges, Beams and Points each filter DocObjects by type, not Info's
 * collections, and build a new list on every read.
 */
using System.Collections.Generic;
using System.Linq;
using ScriptFoundation.Source;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Commands.ProblemAreas
{
    public class CoincidentBeamVertexProblemArea : ProblemArea
    {
        [ScriptIntellisenseUsage(UsageFilter.None)]
        public CoincidentBeamVertexInfo Info { get; private set; }

        public CoincidentBeamVertexProblemArea(CoincidentBeamVertexInfo info, ICollection<IEvaluation> evals) : base(
            DocObjectGeneral.Wrap(evals).Cast<IDocObject>().ToList())
        {
            Info = info;
        }

        public ICollection<IDesignFace> Faces => DocObjects.Select(d => d as IDesignFace).Where(f => f != null).ToList();

        public ICollection<IDesignEdge> Edges => DocObjects.Select(d => d as IDesignEdge).Where(e => e != null).ToList();

        public ICollection<IBeam> Beams => DocObjects.Select(d => d as IBeam).Where(b => b != null).ToList();

        public ICollection<OblaLio.IEdgePoint> Points => DocObjects.Select(d => d as OblaLio.IEdgePoint).Where(p => p != null).ToList();
    }
}
