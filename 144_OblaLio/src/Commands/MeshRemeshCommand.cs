using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Remeshes meshes, or the areas mesh points give: the mesh modeler makes the facets anew
    /// within the largest error and edge length (0 or less: no limit) and to the face count (-1:
    /// its own), keeping the boundary and the edges sharper than the angle tolerance, finer where
    /// the surface bends with curvatureDependent. Each mesh remeshed is replaced by a new mesh; the
    /// mesh points are given again on it, over the facets of the remeshed area.
    /// </summary>
    public sealed class MeshRemeshCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> evaluations;
        private readonly double angleTolerance;
        private readonly double maxError;
        private readonly double maxEdgeLength;
        private readonly int faceCount;
        private readonly bool curvatureDependent;

        public MeshRemeshCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations, double angleTolerance, double maxError, double maxEdgeLength,
            int faceCount, bool curvatureDependent)
            : base(window)
        {
            this.evaluations = evaluations ?? new List<IEvaluation>();
            this.angleTolerance = angleTolerance;
            this.maxError = maxError;
            this.maxEdgeLength = maxEdgeLength;
            this.faceCount = faceCount;
            this.curvatureDependent = curvatureDependent;
            ResultMeshCollection = new List<IMesh>();
            ResultMeshPointCollection = new List<IMeshPoint>();
        }

        /// <summary>The meshes made in place of the meshes remeshed, once the command has run.</summary>
        public ICollection<IMesh> ResultMeshCollection { get; private set; }

        /// <summary>The mesh points given again on the remeshed meshes, once the command has run.</summary>
        public ICollection<IMeshPoint> ResultMeshPointCollection { get; private set; }

        public string Name
        {
            get { return "Remesh Facets"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IMesh mesh in evaluations.OfType<IMesh>().Where(m => !m.IsDeleted).Distinct().ToList())
            {
                int[] remeshedFacets;
                IMesh result = Remesh(mesh, null, out remeshedFacets);
                if (result != null)
                    ResultMeshCollection.Add(result);
            }

            foreach (IGrouping<IMesh, IMeshPoint> group in evaluations.OfType<IMeshPoint>().Where(p => !p.IsDeleted && p.Parent != null && !p.Parent.IsDeleted).GroupBy(p => p.Parent).ToList())
            {
                int[] facets = group.SelectMany(p => p.GetAllFacets()).Distinct().ToArray();
                if (facets.Length == 0)
                    continue;
                int[] remeshedFacets;
                IMesh result = Remesh(group.Key, facets, out remeshedFacets);
                if (result == null)
                    continue;
                ResultMeshCollection.Add(result);
                IMeshPoint resultPoint = remeshedFacets == null ? null : MeshPoint.Create(result, remeshedFacets);
                if (resultPoint != null)
                    ResultMeshPointCollection.Add(Occurrence.GetEquivalentOccurrence<IMeshPoint>(result, resultPoint));
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private IMesh Remesh(IMesh mesh, int[] facets, out int[] remeshedFacets)
        {
            return MeshBodyHelper.ApplyToMeshBody(mesh, facets, meshBody => !MeshBodyHelper.Failed(meshBody.RemeshOld(faceCount, maxError, maxEdgeLength,
                facets != null, true, angleTolerance, true, false, curvatureDependent, null)), out remeshedFacets);
        }
    }
}
