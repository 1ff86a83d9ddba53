/*
 * Exposes a CoincidentFaceInfo to scripts as a ProblemArea. The constructor wraps the evaluations
 * as doc objects for the base class and keeps the info record in Info, which is marked with
 * UsageFilter.None. Faces, Edges and Beams each keep only the DocObjects of their type that
 * survive an as-cast. Each of them builds a new list on every read.
 */
using System.Collections.Generic;
using System.Linq;
using ScriptFoundation.Source;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Commands.ProblemAreas
{
    public class CoincidentFaceProblemArea : ProblemArea
    {
        [ScriptIntellisenseUsage(UsageFilter.None)]
        public CoincidentFaceInfo Info { get; private set; }

        public CoincidentFaceProblemArea(CoincidentFaceInfo info, ICollection<IEvaluation> evals) : base(
            DocObjectGeneral.Wrap(evals).Cast<IDocObject>().ToList())
        {
            Info = info;
        }

        public ICollection<IDesignFace> Faces => DocObjects.Select(d => d as IDesignFace).Where(f => f != null).ToList();

        public ICollection<IDesignEdge> Edges => DocObjects.Select(d => d as IDesignEdge).Where(e => e != null).ToList();

        /// <summary>
        /// This is the scripting-side beam type, not the OblaLio.IBeam used by the info records.
        /// </summary>
        public ICollection<IBeam> Beams => DocObjects.Select(d => d as IBeam).Where(b => b != null).ToList();
    }
}
