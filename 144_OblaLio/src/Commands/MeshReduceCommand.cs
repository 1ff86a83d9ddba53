using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Reduces the facets of meshes, or of the areas mesh points give: the mesh modeler takes
    /// facets away until the face percentage of them is left or the largest error is reached. Each
    /// mesh reduced is replaced by a new mesh of the reduced facets; the mesh points are given
    /// again on it, over the facets of the reduced area.
    /// </summary>
    public sealed class MeshReduceCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> evaluations;
        private readonly double facePercentage;
        private readonly double maxError;

        /// <summary>
        /// Reduces the meshes and the areas of the mesh points among the evaluations; facePercentage
        /// (0 to 1) is the part of the facets left, maxError the largest distance a facet may move.
        /// </summary>
        public MeshReduceCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations, double facePercentage, double maxError)
            : base(window)
        {
            this.evaluations = evaluations ?? new List<IEvaluation>();
            this.facePercentage = facePercentage;
            this.maxError = maxError;
            ResultMeshCollection = new List<IMesh>();
            ResultMeshPointCollection = new List<IMeshPoint>();
        }

        /// <summary>The meshes made in place of the meshes reduced, once the command has run.</summary>
        public ICollection<IMesh> ResultMeshCollection { get; private set; }

        /// <summary>The mesh points given again on the reduced meshes, once the command has run.</summary>
        public ICollection<IMeshPoint> ResultMeshPointCollection { get; private set; }

        public string Name
        {
            get { return "Reduce Facets"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IMesh mesh in evaluations.OfType<IMesh>().Where(m => !m.IsDeleted).Distinct().ToList())
            {
                int[] reducedFacets;
                IMesh result = Reduce(mesh, null, out reducedFacets);
                if (result != null)
                    ResultMeshCollection.Add(result);
            }

            foreach (IGrouping<IMesh, IMeshPoint> group in evaluations.OfType<IMeshPoint>().Where(p => !p.IsDeleted && p.Parent != null && !p.Parent.IsDeleted).GroupBy(p => p.Parent).ToList())
            {
                int[] facets = group.SelectMany(p => p.GetAllFacets()).Distinct().ToArray();
                if (facets.Length == 0)
                    continue;
                int[] reducedFacets;
                IMesh result = Reduce(group.Key, facets, out reducedFacets);
                if (result == null)
                    continue;
                ResultMeshCollection.Add(result);
                IMeshPoint resultPoint = reducedFacets == null ? null : MeshPoint.Create(result, reducedFacets);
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

        /// <summary>
        /// Reduces the facets of the mesh (those given only, when there are some) and puts a mesh of
        /// the result in its place; reducedFacets is the facets of the reduced area in the new mesh.
        /// Null when the mesh modeler can't reduce it.
        /// </summary>
        private IMesh Reduce(IMesh mesh, int[] facets, out int[] reducedFacets)
        {
            return MeshBodyHelper.ApplyToMeshBody(mesh, facets, meshBody =>
            {
                int reduced = facets == null ? meshBody.TriangleCount : facets.Length;
                int faceCount = meshBody.TriangleCount - (int)(reduced * (1.0 - facePercentage));
                return !MeshBodyHelper.Failed(meshBody.Reduce(faceCount, maxError, facets != null, null));
            }, out reducedFacets);
        }
    }
}
