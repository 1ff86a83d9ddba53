using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shares the topology of the coincident problem areas found (those neither excluded nor
    /// only informational): with a topological share the faces (edges) of an area are first
    /// imprinted on each other within the area's tolerance; then the faces of a face area are put
    /// in one shared topology face group, the edges of an edge area in one shared topology edge
    /// group, of the active window's root part. Areas of bodies (internal baffles) and of beam
    /// vertices are counted as shared. The areas shared are marked fixed. A root part that held
    /// legacy share topology holds it no more: the model is upgraded.
    /// </summary>
    public sealed class ExecuteShareTopologyCommand : WindowCommand, ICommand
    {
        private readonly bool shareFaces;
        private readonly bool shareEdgesAndVertices;
        private readonly bool topological;

        public ExecuteShareTopologyCommand(IInteractionWindow window, ICollection<ICoincidentProblemArea> problemAreas, bool shareFaces, bool shareEdgesAndVertices, bool topological)
            : base(window)
        {
            ProblemAreas = problemAreas == null ? new List<ICoincidentProblemArea>() : problemAreas.Where(p => p != null).ToList();
            this.shareFaces = shareFaces;
            this.shareEdgesAndVertices = shareEdgesAndVertices;
            this.topological = topological;
            ShareExecuteStats = new ShareExecuteStats();
        }

        /// <summary>The problem areas shared.</summary>
        public ICollection<ICoincidentProblemArea> ProblemAreas { get; private set; }

        /// <summary>The largest tolerance of the areas (the fit tolerance with no areas).</summary>
        public double Tolerance
        {
            get { return ProblemAreas.Count == 0 ? Geometry.Accuracy.FitTolerance : ProblemAreas.Max(a => a.Tol); }
        }

        /// <summary>Whether the root part's legacy share topology was upgraded.</summary>
        public bool ModelUpgraded { get; private set; }

        /// <summary>What was shared, once the command has run.</summary>
        public ShareExecuteStats ShareExecuteStats { get; private set; }

        public string Name
        {
            get { return "Share Topology"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ShareExecuteStats = new ShareExecuteStats();
            IPart part = CurrentPartHelper.GetRootPart(Window);
            foreach (ICoincidentProblemArea area in ProblemAreas)
            {
                if (area.IsExcluded || area.IsInformational || area.IsFixed)
                    continue;
                List<IEvaluation> evals = area.Evals.Where(e => e != null && !e.IsDeleted).ToList();
                if (evals.Count == 0)
                    continue;

                if (evals.All(e => e is INominalFace))
                {
                    if (!shareFaces)
                        continue;
                    List<INominalFace> faces = evals.Cast<INominalFace>().Select(f => Occurrence.GetMaster(f)).Distinct().ToList();
                    if (topological)
                    {
                        using (var progress = new ProgressTrackerTask(1, false))
                            DefaultModeler.Modeler.ImprintOverlappingFaces(faces.Select(f => f.ModelerFace).ToList(), progress, area.Tol);
                        faces = faces.SelectMany(f => f.WalkSelfOrSurvivors.OfType<INominalFace>()).Where(f => !f.IsDeleted).Distinct().ToList();
                    }
                    if (part != null && faces.Count > 1)
                        SharedTopologyFaceGroup.Create(part, faces, area.Tol);
                    ShareExecuteStats.NumSharedFaces++;
                }
                else if (evals.All(e => e is INominalEdge))
                {
                    if (!shareEdgesAndVertices)
                        continue;
                    List<INominalEdge> edges = evals.Cast<INominalEdge>().Select(e => Occurrence.GetMaster(e)).Distinct().ToList();
                    if (part != null && edges.Count > 1)
                        SharedTopologyEdgeGroup.Create(part, edges, area.Beams ?? new List<IBeam>(), edges.Select(e => topological).ToList(), area.Tol);
                    ShareExecuteStats.NumSharedEdges++;
                }
                else if (evals.All(e => e is INominalBody))
                {
                    ShareExecuteStats.NumInternalBaffles++;
                }
                else
                {
                    if (!shareEdgesAndVertices)
                        continue;
                    ShareExecuteStats.NumSharedVerts++;
                }
                area.IsFixed = true;
            }

            IPart rootMaster = part == null ? null : Occurrence.GetMaster(part);
            if (rootMaster != null && rootMaster.HasLegacyShareTopology)
            {
                rootMaster.HasLegacyShareTopology = false;
                ModelUpgraded = true;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
